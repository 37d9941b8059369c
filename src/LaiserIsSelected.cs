using UnityEngine;

public class LaiserIsSelected : MonoBehaviour {
	public bool LaiserSelected;
	void Update () {
		GetComponent<tk2dSprite> ().SetSprite (LaiserSelected ? "laser" : "bullet");
	}
}
