using UnityEngine;

public class HelperShip : MonoBehaviour {
	public bool Active;
	public Transform Player;
	public Vector3 Offset;
	void Update () {
		if (Active && Player != null) {
			transform.position = Player.position + Offset;
		}
	}
}
