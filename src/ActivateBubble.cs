using UnityEngine;

public class ActivateBubble : MonoBehaviour 
{
	public GameObject bubble;
	public bool Once;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// OnEnable clears Once, so the bubble shows again after each re-enable.
		if(gameObject.activeSelf && !Once)
		{
			bubble.SetActive(true);
			Once = true;
		}
	}

	void OnEnable()
	{
		Once = false;
	}
}
