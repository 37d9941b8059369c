/*
 * Pools projectiles fired by Shoot. The front of BulletsPresent is activated at PointOfGeneration,
 * set up according to its tag and moved to BulletsUsed, and BulletSound plays. Once fewer than
 * five remain, every used projectile returns.
 */
using UnityEngine;
using System.Collections.Generic;
public class BulletMechanim : MonoBehaviour {
	public List<GameObject> BulletsPresent = new List<GameObject>();
	private List<GameObject> BulletsUsed = new List<GameObject>();
	public Transform PointOfGeneration;
	public AudioSource BulletSoundHolder;
	public AudioClip BulletSound;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void ReadyToShoot(GameObject Bullet)
	{
		Bullet.SetActive(true);
		// Ordinary bullets, those tagged neither PlayerMissile nor Enemy_Bullet, read
		// ActivateLaiser on each shot. A value of 1 selects the laser; any other value, including
		// the default 0 when the key is unset, clears it.
		if(Bullet.tag!="PlayerMissile"&&Bullet.tag!="Enemy_Bullet")
		{
		if(PlayerPrefs.GetInt("ActivateLaiser")==1)
		{
		   Bullet.GetComponent<LaiserIsSelected>().LaiserSelected = true;
		}
		else
		{
		Bullet.GetComponent<LaiserIsSelected>().LaiserSelected = false;
		}
		}
		if(Bullet.transform.tag=="PlayerMissile")
		{
		    Bullet.GetComponent<MissileMove>().HitByEnvrnmnt = false;
		}
		Bullet.transform.position = PointOfGeneration.position;
		if(Bullet.tag!="PlayerMissile"&&Bullet.tag!="Enemy_Bullet")
		{
		
		Bullet.GetComponent<MovementScript>().enabled = true;
		}
		else
		{
		Bullet.GetComponent<MissileMove>().enabled = true;
		}
		BulletSoundHolder.PlayOneShot(BulletSound);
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

		if(BulletsPresent.Count<5)
		{
		RefillBullets();
		}
	}
}
