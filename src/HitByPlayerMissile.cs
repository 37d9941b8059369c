using UnityEngine;

public class HitByPlayerMissile : MonoBehaviour {
	public Level4SHootBullets Turret;
	void OnTriggerEnter2D (Collider2D col) {
		if (col.transform.tag == "PlayerMissile") {
			col.transform.gameObject.SetActive (false);
			Turret.StopMissileShooting = true;
		}
	}
	public void Refresh () {
		Turret.StopMissileShooting = false;
	}
}
