/*
 * Moves this object along its own right axis at Speed units per second, with Direction setting the
 * sign.
 */
using UnityEngine;

public class MovementScript : MonoBehaviour {

	public float Speed;
	public float Direction;
	private Transform ObjectToMove;
	
	void Start () {
		ObjectToMove = transform;
	}
	void Update () {	

		ObjectToMove.position += transform.right * Direction * Speed * Time.deltaTime;
	}
}
