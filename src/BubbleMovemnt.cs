using UnityEngine;

public class BubbleMovemnt : MonoBehaviour {
public float speed;
public bool GoUpOrDown;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	// True moves up and false moves down, at speed units per second.
	if(GoUpOrDown)
	{
	transform.position+=new Vector3(0,speed*Time.deltaTime,0);
	}
	else
	{
	transform.position+=new Vector3(0,-1*speed*Time.deltaTime,0);
	}
	}
}
