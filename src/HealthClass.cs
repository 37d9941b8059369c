using UnityEngine;

public class HealthClass : MonoBehaviour {
	public int TotalHealth;
	public bool HealthIsZero {
		get { return TotalHealth <= 0; }
	}
	public void GetAttacked () {
		TotalHealth--;
	}
}
