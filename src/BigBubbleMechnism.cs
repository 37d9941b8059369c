/*
 * Fires a pooled object every five seconds from PointOfGeneration. The front of BulletsPresent
 * moves to BulletsUsed, and all used objects return once fewer than five remain.
 */
using UnityEngine;
using System.Collections.Generic;

public class BigBubbleMechnism : MonoBehaviour 
{
  public List<GameObject> BulletsPresent = new List<GameObject>();
  private List<GameObject> BulletsUsed = new List<GameObject>();
  public Transform PointOfGeneration;
  public float sec;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
    sec+=1*Time.deltaTime;
    if(sec>5)
    {
      Shoot();
      sec = 0;
    }
	}


  void RefillBullets()
  {
    for (int i = 0; i < BulletsUsed.Count; i++)
    {
      BulletsPresent.Add(BulletsUsed[i]);
    }
    BulletsUsed.Clear();
  }

  public void Shoot()
  {
    ReadyToShoot(BulletsPresent[0]);
    BulletsUsed.Add(BulletsPresent[0]);
    BulletsPresent.RemoveAt(0);

    if (BulletsPresent.Count < 5)
    {
      RefillBullets();
    }
  }

  void ReadyToShoot(GameObject Bullet)
  {
    Bullet.transform.position = PointOfGeneration.position;
    // Turning an already active object off and then on makes it run its disable and enable
    // handlers again, restarting its enable-time setup.
    Bullet.SetActive(false);
    Bullet.SetActive(true);
	// Assigning a null parent keeps the world position set above, so the object no longer follows
	// this generator.
	Bullet.transform.parent = transform.parent;
	Bullet.transform.parent = null;
  }
}
