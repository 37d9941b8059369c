/*
 * Alternates a tk2d sprite between an A and a B frame on a timer, choosing the names by whether
 * this object is called Dragon or ThrowDragon.
 */
using UnityEngine;

public class ChangeAnimationOfDragon : MonoBehaviour 
{
  public tk2dSprite Dragon;
  float sec;
  public float timeToShoot;
  public float timeToClose;
	// Use this for initialization
	void Start () 
  {
	
	}
	
	// Update is called once per frame
	void Update () 
  {
    sec+=1*Time.deltaTime;

	// With timeToShoot 2 and timeToClose 3, B shows from 2 to 3 seconds, then A returns and sec
	// restarts at zero.
	if(sec>timeToShoot&&sec<timeToClose)
	   {
		   if(transform.name=="Dragon")
		   {
			   Dragon.SetSprite("2_enemy_B");
		   }
		   if(transform.name=="ThrowDragon")
		   {
			   Dragon.SetSprite("4_Enemy_B");
		   }
	   }
	   if(sec>timeToClose)
	   {
		   if(transform.name=="Dragon")
		   {
			   Dragon.SetSprite("2_enemy_A");
		   }
		   if(transform.name=="ThrowDragon")
		   {
			   Dragon.SetSprite("4_Enemy_A");
		   }
		   sec = 0;
	   }
        
	

	
	}
	
	void OnEnable()
	{
		if(transform.name=="Dragon")
		{
		Dragon.SetSprite("2_enemy_A");
		}
		if(transform.name=="ThrowDragon")
		{
		Dragon.SetSprite("4_Enemy_A");
		}
		sec = 0;
	}
}
