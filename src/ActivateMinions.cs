using UnityEngine;

public class ActivateMinions : MonoBehaviour 
{
	public GameObject PauseScreen;
	public bool Activate;
	public Transform Target;
	public float TimeToReach;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Activate)
		{
			// TimeToReach is the most distance moved each frame, not seconds.
			transform.position = Vector3.MoveTowards(transform.position, Target.position, TimeToReach);
		}
	}
}
