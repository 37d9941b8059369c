/*
 * Spawns pooled asteroids on a timer. Update adds frame time to sec and calls Generate once sec
 * passes TimeTogenerateAsteroids. Generate places and activates the front object of
 * AsteroidsPresent, then moves it to AsteroidsUsed. When fewer than five remain, all used objects
 * are appended back, so the pool cycles in order.
 */
using UnityEngine;
using System.Collections.Generic;

public class AsteroidsGenerator : MonoBehaviour 
{
  public List<GameObject> AsteroidsPresent = new List<GameObject>();
  private List<GameObject> AsteroidsUsed = new List<GameObject>();
  public Transform PointOfGeneration;
  public float sec;
  public float TimeTogenerateAsteroids;
  float OffsetY;
  public float Range;
	// Use this for initialization
	void Start () 
  {
	
	}
	
	// Update is called once per frame
	void Update () 
  {
    sec+= 1*Time.deltaTime;
    if(sec>TimeTogenerateAsteroids)
    {
      Generate();
      sec = 0;
    }
	}

  void RefillBullets()
  {
    for (int i = 0; i < AsteroidsUsed.Count; i++)
    {
      AsteroidsPresent.Add(AsteroidsUsed[i]);
    }
    AsteroidsUsed.Clear();
  }

  public void Generate()
  {
    ReadyToShoot(AsteroidsPresent[0]);
    AsteroidsUsed.Add(AsteroidsPresent[0]);
    AsteroidsPresent.RemoveAt(0);

    if (AsteroidsPresent.Count < 5)
    {
      RefillBullets();
    }
  }

  void ReadyToShoot(GameObject Asteroidd)
  {
    // Random.Range with float arguments can return either end, so OffsetY spans -1 to Range; with
    // Range 3 an asteroid appears from 1 below to 3 above the generation point.
    OffsetY = UnityEngine.Random.Range(-1f, Range);
    Asteroidd.SetActive(true);
    Asteroidd.GetComponent<MovementScript>().enabled = true;
    Asteroidd.transform.position = PointOfGeneration.localPosition + new Vector3(0, OffsetY, 0);
  }
}
