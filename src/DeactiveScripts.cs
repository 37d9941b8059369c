/*
 * While active, turns off the level's spawners every frame through a fixed slot order.
 */
using UnityEngine;

public class DeactiveScripts : MonoBehaviour {
	public GameObject[] ObjectsToDeactivate;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(this.gameObject.activeSelf)
		{
			// Slots must hold, in order: EnvGenerator at 0, Enemy1Generator at 1 (component
			// disabled), Enemy1Generators at 2, 4 and 5 and a BubbleGenerator at 3 (Activate
			// cleared), and AsteroidsGenerator at 6; seven entries at least.
			ObjectsToDeactivate[0].GetComponent<EnvGenerator>().enabled = false;
			ObjectsToDeactivate[1].GetComponent<Enemy1Generator>().enabled = false;
            ObjectsToDeactivate[2].GetComponent<Enemy1Generator>().Activate = false;
            ObjectsToDeactivate[3].GetComponent<BubbleGenerator>().Activate = false;
            ObjectsToDeactivate[4].GetComponent<Enemy1Generator>().Activate = false;
            ObjectsToDeactivate[5].GetComponent<Enemy1Generator>().Activate = false;

			ObjectsToDeactivate[6].GetComponent<AsteroidsGenerator>().enabled = false;
		}
	}
}
