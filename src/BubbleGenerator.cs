/*
 * While Activate is set, every timeToShoot seconds it refills the Enemy1Generator pool if it holds
 * under five, points the generator at a random PosToGenerate transform, and fires.
 */
using UnityEngine;
public class BubbleGenerator : MonoBehaviour {
public Enemy1Generator Shoot;
public float sec;
public float timeToShoot;
public Transform[] PosToGenerate;
public int Pos;
public bool Activate;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	if(Activate)
	{
		sec+=1*Time.deltaTime;
		if(sec>timeToShoot)
		{

	     	if(Shoot.EnemyPresent.Count<5)
		    {
		     Shoot.RefillBullets();
		   
		    }
			Pos = Random.Range(0,PosToGenerate.Length);
			Shoot.PointOfGeneration = PosToGenerate[Pos];
			Shoot.Shoot();
			sec = 0;
			
		
		}
	}
		
	}
}
