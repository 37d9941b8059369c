using UnityEngine;

public class BubbleHitByWall : MonoBehaviour 
{
  public Vector3 RotatingAngle;
  public float Speed;
	// Use this for initialization
	void Start () 
  {
	
	}
	
	// Update is called once per frame
	void Update () 
  {
    transform.localPosition+=  transform.up* Speed*Time.deltaTime;
	}

  void OnTriggerEnter2D(Collider2D col)
  {
   if(col.transform.tag=="BubbleEnv")

   {
     Debug.Log("asdasdasd");
     // Movement follows transform.up, so each BubbleEnv contact turns the travel direction by
     // RotatingAngle.
     transform.Rotate(RotatingAngle);
   }
  }
}
