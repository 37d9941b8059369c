using UnityEngine;

public class BossAmo : MonoBehaviour {
public tk2dSpriteAnimator Amo;

public float speed;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		// The bullet stays attached until the BossBullet animation ends, then detaches and moves
		// left.
		if(!Amo.IsPlaying("BossBullet"))
		{
			transform.parent = null;
			transform.position+= new Vector3(-speed,0,0);
		}
	}
}
