/*
 * Drives a level's timeline from one elapsed-seconds counter. Each enemy generator is switched on
 * once its time in TimeToactiveEnemy passes, and the boss and background music switch once
 * TimeToactiveBoss passes. TimeToactiveEnemy, enemyGenerator and ActivateOnce are parallel arrays
 * indexed together, so the latter two need at least as many entries as the first. A further object
 * is shown after a fixed time that depends on the active scene's name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Level1AiManager : MonoBehaviour {

    public float sec;
    public float[] TimeToactiveEnemy;
    public float TimeToactiveBoss;
    public GameObject[] enemyGenerator;
    public bool[] ActivateOnce;
    public GameObject Boss;

    public GameObject[] BgSound;
    public bool ForTesting;
    public GameObject ActivateLevel2Boss;
    // Use this for initialization
    void Start () {
        // Testing mode starts the clock at 211 seconds and marks every generator as already
        // activated, so none of them is switched on by this script.
        if (ForTesting)
        {
            sec = 211;
            for (int i = 0; i < ActivateOnce.Length; i++)
            {
                ActivateOnce[i] = true;
            }
        }

	}
	
	// Update is called once per frame
	void Update () {

        sec += 1 * Time.deltaTime;

        for (int i = 0; i < TimeToactiveEnemy.Length; i++)
        {
            
            // ActivateOnce latches each slot, so Activate is set only on the first frame past that
            // slot's time.
            if(sec> TimeToactiveEnemy[i] && ActivateOnce[i] == false)
            {
                enemyGenerator[i].GetComponent<Enemy1Generator>().Activate = true;
                ActivateOnce[i] = true;
            }
        }
        
        if(sec> TimeToactiveBoss)
        {

            // After boss time, a null Boss (unassigned or destroyed) switches the music back to
            // BgSound[0]. While the boss exists, the track in BgSound[1] plays.
            if (Boss != null)
            {
                BgSound[0].SetActive(false);
                BgSound[1].SetActive(true);
                Boss.SetActive(true);
            }
            else
            {
                BgSound[0].SetActive(true);
                BgSound[1].SetActive(false);
            }
        }
        else
        {
            // Before boss time, the boss is held inactive every frame.
            if(Boss != null)
            Boss.SetActive(false);
        }

        // The thresholds are 245 s for Level2, 140 s for Level3 and 170 s for Level4, and all
        // three activate the same ActivateLevel2Boss object.
        if(SceneManager.GetActiveScene().name == "Level2" && sec > 245)
        {
            if (ActivateLevel2Boss != null)
                ActivateLevel2Boss.SetActive(true);
        }
        if (SceneManager.GetActiveScene().name == "Level3" && sec > 140)
        {
            if (ActivateLevel2Boss != null)
                ActivateLevel2Boss.SetActive(true);
        }
        if (SceneManager.GetActiveScene().name == "Level4" && sec > 170)
        {
            if (ActivateLevel2Boss != null)
                ActivateLevel2Boss.SetActive(true);
        }

    }
}
