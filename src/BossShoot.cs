/*
 * Pools boss bullets. Shoot activates the front of BulletsPresent at PointOfGeneration, under this
 * object's parent, and moves it to BulletsUsed. All used bullets return once five or fewer remain.
 */
using UnityEngine;
using System.Collections.Generic;
public class BossShoot : MonoBehaviour 
{
	public Transform PointOfGeneration;
	public List<GameObject> BulletsPresent = new List<GameObject>();
	public List<GameObject> BulletsUsed = new List<GameObject>();
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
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

    if (BulletsPresent.Count <= 5)
    {
      RefillBullets();
    }
  }

  void ReadyToShoot(GameObject Bullet)
  {
	  // The parent is set before the position, so the bullet starts exactly at PointOfGeneration
	  // in world space.
	  Bullet.transform.parent = transform.parent;
    Bullet.SetActive(true);
    Bullet.transform.position = PointOfGeneration.position;
  }
}
