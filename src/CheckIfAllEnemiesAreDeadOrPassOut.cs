/*
 * After seeing the Enemy1Generator's Activate set, counts 25 seconds and then reactivates every
 * object in Enemies. It then clears its flags, so the count starts again while Activate stays
 * true.
 */
using UnityEngine;

public class CheckIfAllEnemiesAreDeadOrPassOut : MonoBehaviour 
{
public GameObject[] Enemies;
public float Sec;
public Enemy1Generator ActivateEnemy;
public bool Once;
public bool flag;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	if(!Once&&ActivateEnemy.Activate)
	{
		flag = ActivateEnemy.Activate;
	    Once = true;
	}
	if(flag )
	{
	Sec+= 1*Time.deltaTime;
	 if(Sec>25)
	 {
	  foreach(GameObject  Enemy in Enemies)
	  {
	  Enemy.SetActive(true);
	  }
	 flag = false;
	 Once = false;
	 Sec = 0;
	 }
	}
	}
}
