using UnityEngine;

public class Level2Bullets : MonoBehaviour {

    public float Speed;

    public bool FromUp;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Moves along local down or local up, at Speed units per second.
        if (FromUp)
        {
            transform.position += -transform.up * Time.deltaTime * Speed;
        }
        else
        {

            transform.position += transform.up * Time.deltaTime * Speed;
        }

    }
}
