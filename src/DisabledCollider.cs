/*
 * Keeps the BoxColliders of obj off while MainObj is active, then turns them back on once MainObj
 * has been inactive for more than half a second.
 */
using UnityEngine;

public class DisabledCollider : MonoBehaviour {
	public GameObject[] obj;
	public GameObject MainObj;
    private float sec;
    public bool flag = false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void LateUpdate () {
		if(MainObj.activeSelf)
		{
			for(int i = 0 ; i < obj.Length ; i++)
			{
                obj[i].GetComponent<BoxCollider>().enabled = false;
                sec = 0;
                flag = true;
            }
		}
        else if(flag)
        {
            // Counts scaled time, so it stalls while timeScale is 0; with a deltaTime of 0.2 the
            // third frame reaches 0.6 and restores the colliders.
            sec += 1.0f * Time.deltaTime;
            if (sec > 0.5f)
            {
                for (int i = 0; i < obj.Length; i++)
                {
                    obj[i].GetComponent<BoxCollider>().enabled = true;
                }

                flag = false;
            }


        }
	}
}
