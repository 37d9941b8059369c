/*
 * Moves an enemy horizontally along Dir for its first five seconds, then homes in on Player, and
 * keeps drifting straight if Player is gone.
 */
using UnityEngine;

public class Level1EnemyMover : MonoBehaviour {

    float sec;
    public float SpeedToMoveStraight;
    public float SpeedToMoveTowardPlayer;
    public int Dir;
    public GameObject Player;
    public bool PauseGame;
    public GameObject PauseScreen;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        sec = sec + 1 * Time.deltaTime;
        // Pause state is read from whether PauseScreen is active, so PauseScreen must be assigned.
        PauseGame = PauseScreen.activeSelf;
        if (sec < 5)
        {
            transform.position += new Vector3(SpeedToMoveStraight * Dir * Time.deltaTime, 0, 0 );
        }

        if(sec > 5)
        {
            if (Player != null)
            {
                // MoveTowards steps a fixed SpeedToMoveTowardPlayer units each frame, not scaled
                // by Time.deltaTime. Pausing freezes only this homing phase.
                if(PauseGame == false)
                transform.position = Vector3.MoveTowards(transform.position, Player.transform.position, SpeedToMoveTowardPlayer);
            }
            else
            {
                transform.position += new Vector3(SpeedToMoveStraight * Dir * Time.deltaTime, 0, 0);
            }
        }

    }
}
