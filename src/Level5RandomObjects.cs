/*
 * Spawns a burst of NoOfEnemies objects from a pool while Activate is set, one every
 * TimeToGenerateEnemy seconds, each at a random point from PointOfGeneration. When the burst is
 * done, it clears Activate and resets its counters, so setting Activate again starts a new burst.
 */
using System.Collections.Generic;
using UnityEngine;


public class Level5RandomObjects : MonoBehaviour {

    public Transform[] PointOfGeneration;

    public List<GameObject> EnemyPresent = new List<GameObject>();

    List<GameObject> EnemyUsed = new List<GameObject>();

    int R;

    public float sec;

    public float TimeToGenerateEnemy;

    public int count;

    public int NoOfEnemies;

    public bool Activate;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        if (Activate)
        {
            if (count < NoOfEnemies)
            {
                sec = sec + 1 * Time.deltaTime;

                if (sec > TimeToGenerateEnemy)
                {

                    // Calling RefillBullets right after Shoot puts the object just used back at
                    // the end of EnemyPresent, so the pool rotates. With objects A, B and C, the
                    // spawns go A, B, C, A and so on, and EnemyPresent must hold at least one
                    // object.
                    Shoot();
                    sec = 0;
                    count++;
                    RefillBullets();
                }
            }
            else
            {
                Activate = false;
                sec = 0;
                count = 0;
            }
        }
    }

    public void RefillBullets()
    {
        for (int i = 0; i < EnemyUsed.Count; i++)
        {

            EnemyPresent.Add(EnemyUsed[i]);

        }

        EnemyUsed.Clear();
    }

    public  void Shoot()
    {
        ReadyToShoot(EnemyPresent[0]);

        EnemyUsed.Add(EnemyPresent[0]);

        EnemyPresent.RemoveAt(0);

    }

    void ReadyToShoot(GameObject Bullet)
    {
        // Objects are reused without being deactivated first, so one that is still active is
        // simply moved to the new point.
        Bullet.SetActive(true);

        R = Random.Range(0, PointOfGeneration.Length);

        Bullet.transform.position = PointOfGeneration[R].position;

        

    }
}
