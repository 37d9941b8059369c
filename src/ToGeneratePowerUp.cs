using UnityEngine;

public class ToGeneratePowerUp : MonoBehaviour {
	public int Count;
	public Transform PosToGenerate;
	public int KillsToGenerate;
	public GameObject PowerUp;
	void Update () {
		if (Count >= KillsToGenerate) {
			Instantiate (PowerUp, PosToGenerate.position, PowerUp.transform.rotation);
			Count = 0;
		}
	}
}
