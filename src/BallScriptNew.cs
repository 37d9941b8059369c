/*
 * Keeps a Rigidbody2D moving at speed speedforce, starting along the object's up axis and
 * reflecting the stored direction off the first contact normal of each collision.
 */
using UnityEngine;

public class BallScriptNew : MonoBehaviour 
{
	  public Vector3 velocity;
	  private Rigidbody2D rb2D;
	  public float speedforce;
	  private Vector2 direction;
	  private System.Random r;
	void Start () 
	{
		rb2D = GetComponent<Rigidbody2D>();
		r = new System.Random();
		setDirection(transform.up * speedforce);
	}
	
    private void setDirection(Vector2 inDirection)
    {
		
        // Without a Rigidbody2D, direction and velocity are left unchanged.
        if (!rb2D) {
			
            return;
        }
        direction = inDirection;
        direction.Normalize();
		

        // Normalising first makes speed independent of input length: input (0, 5) with speedforce
        // 2 gives velocity (0, 2).
        velocity = direction * speedforce;
        rb2D.velocity = velocity;
    }

    private double rnd(double a, double b)
    {
        return a + r.NextDouble() * (b - a);
    }

	void FixedUpdate () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		

	

	   
	}
	    void OnCollisionEnter2D(Collision2D coll) 
   {
	  rb2D.velocity = Vector2.zero;
	 
	   Vector2 normal = coll.contacts[0].normal;
	  
	   direction = Vector3.Reflect(direction, normal);

	   
		
       setDirection(direction);

		



   }

   }
