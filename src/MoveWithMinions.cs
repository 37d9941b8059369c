using UnityEngine;

public class MoveWithMinions : MonoBehaviour {
	public Transform MinionShadow;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Copied every frame, so MinionShadow must be assigned before the first Update.
		transform.position = MinionShadow.position;
	}
}
