using UnityEngine;

public class Level5BossIsComing : MonoBehaviour {

    public GameObject[] UperAndLowerwall;
    public Level5RandomObjects obj;
    public AsteroidsGenerator asteroid;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Runs every frame, so the walls, random objects and asteroids stay off while this is
        // enabled.
        UperAndLowerwall[0].SetActive(false);
        UperAndLowerwall[1].SetActive(false);
        obj.Activate = false;
        asteroid.enabled = false;
    }
}
