/*
 * Plays the boss death sequence once bossHealthIsZero is set. Every quarter second it spawns VFX
 * at one of the pos transforms, plays Aud and counts the explosion. After
 * noOfExplosionToShowBeforeDestroyingShip explosions it destroys Boss, except in Level5, and shows
 * the level-complete screen.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
public class BossEnding : MonoBehaviour {
public GameObject VFX;
public List<Transform>pos = new List<Transform>();
public bool bossHealthIsZero;
public int posToShoot;
public float sec;
public int noOfExplosion;
public int noOfExplosionToShowBeforeDestroyingShip;
public GameObject Boss;
public AudioClip Aud;
public GameObject AudioHoldr;

public GameObject LevelCompleteScreeen;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	  if(bossHealthIsZero)
	  {
	
	    if(noOfExplosion<noOfExplosionToShowBeforeDestroyingShip)
	    {
		   sec+=1*Time.deltaTime;
	       if(sec>=0.25f)
	        {
	         UseVfx(pos[posToShoot]);
	         
	        }
	    }
		else
		{
		     if(SceneManager.GetActiveScene().name!="Level5")
		    {
		      Destroy(Boss);
		    }
		      LevelCompleteScreeen.SetActive(true);
		
		}
	  }
	
	}
	
	void UseVfx(Transform poss)
	{
	GameObject AllVfx = (GameObject)Instantiate(VFX,poss.position,VFX.transform.rotation);
	AllVfx.transform.parent = poss;
	AudioHoldr.GetComponent<AudioSource>().PlayOneShot(Aud);
	 // Integer Random.Range excludes its upper bound, so the next index is always valid; the first
	 // explosion uses posToShoot's starting value.
	 posToShoot = Random.Range(0,pos.Count);
	noOfExplosion++;
	sec = 0;
	}
}
