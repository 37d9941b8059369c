using UnityEngine;

public class BossIsComing : MonoBehaviour 
{
	public MoveTexture[] BossArives;
	public bool bossIsComing;
	// Use this for initialization
	void Start () 
	{
		// Children are collected once, at Start.
		BossArives = gameObject.GetComponentsInChildren<MoveTexture>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(bossIsComing)
		{
			// The flag is set every frame while bossIsComing and is never cleared here.
			for (int i = 0; i < BossArives.Length;i++)
			{ 
			BossArives[i].BossIsComming = true;
			}
		}
	}
}
