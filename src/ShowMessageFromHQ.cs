using UnityEngine;

public class ShowMessageFromHQ : MonoBehaviour {
	public bool Disturbed;
	public GameObject Message;
	void Update () {
		Message.SetActive (!Disturbed);
	}
}
