/*
 * While active, puts the level into its boss phase every frame: both scrolling textures get
 * BossIsComming, the MovementScript is enabled, and the asteroid and grass generators are turned
 * off.
 */
using UnityEngine;

public class ComingBoss : MonoBehaviour {

	public MovementScript move;
	public MoveTexture[] moveText;
	public GameObject AndroidGenreator;
	public GameObject[] Trees;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(this.gameObject.activeSelf)
		{
			moveText[0].BossIsComming = true;
			moveText[1].BossIsComming = true;
			move.enabled = true;
			AndroidGenreator.GetComponent<AsteroidsGenerator>().enabled = false;
			foreach(GameObject obj in Trees)
			{
				obj.GetComponent<GenerateGrass>().enabled = false;
			}
		}
	}
}
