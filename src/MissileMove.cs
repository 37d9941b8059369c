/*
 * Moves a missile diagonally up and left in open space and straight left while inside an "Env"
 * trigger, turning its first child to match each state.
 */
using UnityEngine;

public class MissileMove : MonoBehaviour {
	public float Speed;
	public bool HitByEnvrnmnt;
	void Start () {
		transform.GetChild (0).transform.rotation = Quaternion.Euler (new Vector3 (0,0,220));
	}
	void Update () {
		if (!HitByEnvrnmnt) {
			transform.GetChild (0).transform.rotation = Quaternion.Euler (new Vector3 (0,0,220));
			// Equal x and y rates give a 45-degree path: with Speed 2 it moves 2 units left and 2
			// up per second.
			transform.position += new Vector3 (-Speed * Time.deltaTime, Speed * Time.deltaTime, 0);
				} else {
						transform.position += new Vector3 (-Speed * Time.deltaTime,0, 0);
				}
	}
	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.transform.tag == "Env") {
			HitByEnvrnmnt=true;
			transform.GetChild (0).transform.rotation = Quaternion.Euler (new Vector3 (0,0,-90));
				}
	}
	void OnTriggerExit2D(Collider2D col)
	{
		if (col.transform.tag == "Env") {
			HitByEnvrnmnt=false;
			transform.GetChild (0).transform.rotation = Quaternion.Euler (new Vector3 (0,0,220));
		}
	}
}
