/*
 * Trigger zone that hides enemies, enemy bullets, bubbles and the BossShield object that enter it,
 * and in Level4 also Env objects.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DeactiveEnemy : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		// Objects are matched by tag, except BossShield, which is matched by name;
		// SetActive(false) hides them rather than destroying them.
		if(col.transform.tag == "Enemy_1"||col.transform.tag == "Enemy_2"||col.transform.tag == "Enemy_2_Down" || col.transform.tag == "Enemy_Bullet"||col.transform.tag == "Minnion"||col.transform.tag == "EnemyLevel2"||col.transform.tag == "FirstBubble" || col.transform.name == "BossShield")
		{
			col.transform.gameObject.SetActive(false);
		}
        if(SceneManager.GetActiveScene().name == "Level4")
        {
            if (col.transform.tag == "Env")
            {
                col.transform.gameObject.SetActive(false);
            }


        }
	}
}
