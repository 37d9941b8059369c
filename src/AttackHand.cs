/*
 * Runs a one-shot lunge: setting Attack true captures the target's position once, steps toward it
 * by speedToMove per frame, then returns to the position recorded in Start. On arrival the three
 * flags reset, so setting Attack again starts a new attack.
 */
using UnityEngine;

public class AttackHand : MonoBehaviour 
{
	public bool Attack;
	public bool OncePerAttack;
	private float sec;
	public Transform Target;
	private Vector3 pos;
	public float speedToMove;
	private Vector3 BackToPos;
	public bool MoveBack;
	// Use this for initialization
	void Start () 
	{
		BackToPos = transform.position;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Attack)
		{
			if(!OncePerAttack)
			{
				// With no Target, pos keeps its last value, which is the zero vector before any
				// capture.
				if(Target!= null)
					pos = Target.position;
				OncePerAttack = true;
			}
			if(!MoveBack)
			{
				transform.position = Vector3.MoveTowards(transform.position,pos,speedToMove);
				if(transform.position==pos)
				{
					MoveBack = true;
				}
			}
			else
			{
				transform.position = Vector3.MoveTowards(transform.position,BackToPos,speedToMove);
				if(transform.position == BackToPos)
				{
					OncePerAttack = false;
					Attack = false;
					MoveBack = false;
				}
			}
		}
	}
}
