/*
 * Moves an enemy along x in the Dir direction and, while the player lies on its front side, climbs
 * or dives toward the player's height. Each of the three states plays its own animation on the
 * first child only when that state is entered.
 */
using UnityEngine;

public class PlayerAndEnemyHeight : MonoBehaviour {
	public GameObject Player;
	private float PlayerHeight;
	private float Height;
	public float Difference;
	public string HowToMove;
	public float CheckPlayerIsInFront;
	public float Speed;
	public int Dir;
	public bool Once_1,Once_2,Once_3;
	void Start () {
		
	}

	void Update () {

	
		if (Player != null) {
		// The x of the normalized offset is positive when this object is further along x than the
		// player; in every other case it flies straight.
		CheckPlayerIsInFront = (transform.TransformPoint (transform.position) - transform.TransformPoint (Player.transform.position)).normalized.x ;
			if(CheckPlayerIsInFront>0)
			{
				Height = transform.TransformPoint (transform.position).y;
				PlayerHeight = transform.TransformPoint (Player.transform.position).y;
				Difference = Height - PlayerHeight;
				
				// A dead band of 0.05 keeps it level: a Difference of -0.2 means the player is
				// higher, giving GoUp. A value of exactly ±0.05 matches no branch and keeps the
				// previous state.
				if (Difference < -0.05f) {
					HowToMove = "GoUp";
						}
				if (Difference > 0.05f) {
					HowToMove = "GoDown";
						}
				if (Difference > -0.05f && Difference < 0.05f) {
					HowToMove = "GoStraight";
				}
			}
			else{
				HowToMove = "GoStraight";
			}
				}
				else{
					HowToMove = "GoStraight";
					}

		switch (HowToMove) {
		
		case "GoStraight":
			transform.position +=new Vector3(Speed * Dir * Time.deltaTime*2, 0, 0);
			// The Once flags start each animation only when its state is entered, not on every
			// frame.
			if(!Once_1)
			{
				gameObject.transform.GetChild(0).gameObject.GetComponent<Animation>().Play("Straight");
				Once_1=true;
				Once_2=false;
				Once_3=false;
			}
			break;
		case "GoUp":
			// Climbing moves at half the forward speed, flying straight at double.
			transform.position += new Vector3(Speed * Dir * Time.deltaTime/2, Speed * Time.deltaTime, 0);
			if(!Once_2)
			{
				gameObject.transform.GetChild(0).gameObject.GetComponent<Animation>().Play("SeeUp");
				Once_1=false;
				Once_2=true;
				Once_3=false;
			}
			break;
		case "GoDown":
			transform.position += new Vector3(Speed * Dir * Time.deltaTime, -Speed * Time.deltaTime, 0);
			if(!Once_3)
			{
				gameObject.transform.GetChild(0).gameObject.GetComponent<Animation>().Play("SeeDown");
				Once_1=false;
				Once_2=false;
				Once_3=true;
			}
			break;
		}
	}
}
