using UnityEngine;
using System.Collections.Generic;

public class Enemy1Generator : MonoBehaviour {
	public List<GameObject> EnemyPresent = new List<GameObject>();
	private List<GameObject> EnemyUsed = new List<GameObject>();
	public Transform PointOfGeneration;
	public float sec;
	public float TimeToGenerateEnemy;
	public bool Activate;
	void Update () {
		if (Activate) {
			sec += 1 * Time.deltaTime;
			if (sec > TimeToGenerateEnemy) {
				Shoot ();
				sec = 0;
			}
		}
	}
	public void RefillBullets () {
		for (int i = 0; i < EnemyUsed.Count; i++) {
			EnemyPresent.Add (EnemyUsed [i]);
		}
		EnemyUsed.Clear ();
	}
	public void Shoot () {
		ReadyToShoot (EnemyPresent [0]);
		EnemyUsed.Add (EnemyPresent [0]);
		EnemyPresent.RemoveAt (0);
		if (EnemyPresent.Count < 5) {
			RefillBullets ();
		}
	}
	void ReadyToShoot (GameObject Enemy) {
		Enemy.SetActive (true);
		Enemy.transform.position = PointOfGeneration.position;
	}
}
