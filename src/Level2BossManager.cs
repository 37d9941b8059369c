/*
 * Runs a boss while its shared HealthClass reports health left, firing ShootHead every
 * TimeToGenerate seconds from a randomly chosen point in Pos. Player bullets and missiles that
 * touch it are deactivated and each removes one point of TotalHealth. Once health is zero, it
 * hides every object tagged EnemyLevel2 and sets the beaten flag on BossEnding.
 */
using UnityEngine;

public class Level2BossManager : MonoBehaviour {

    public HealthClass Health;
    public bool HealthIsZero;
    public BossShoot ShootHead;
    float sec;
    public float TimeToGenerate;
    public int RandPos;
    public Transform[] Pos;
    public bool Activate;
    public BossEnding end;
     public GameObject[] faces;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        HealthIsZero = Health.HealthIsZero;
        if (HealthIsZero == false)
        {

            sec = sec + 1 * Time.deltaTime;

            if (sec > TimeToGenerate)
            {
                // With int arguments, Random.Range excludes the upper bound, so the index stays
                // within Pos.
                RandPos = Random.Range(0, Pos.Length);
                ShootHead.PointOfGeneration = Pos[RandPos];

                ShootHead.Shoot();

                sec = 0;
            }

        }
        else
        {

            // This runs every frame after death. FindGameObjectsWithTag returns only active
            // objects, so later frames find the ones already hidden no longer.
            faces =  GameObject.FindGameObjectsWithTag("EnemyLevel2");

            for (int i = 0; i < faces.Length; i++)
            {
                faces[i].SetActive(false);
            }
            end.bossHealthIsZero = true;
        }
	}

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.transform.tag == "PlayerBullet" || col.transform.tag == "PlayerMissile")
        {
            col.transform.gameObject.SetActive(false);
            DecHealth();
        }
    }

    public void DecHealth()
    {
        Health.TotalHealth--;
    }
    
    

}
