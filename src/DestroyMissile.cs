/*
 * Lets player shots destroy this projectile: both are hidden, a hit sound and effect play at its
 * position, and the score rises through the ScoreManager on the object tagged MainCamera.
 */
using UnityEngine;

public class DestroyMissile : MonoBehaviour {
	public AudioSource BulletHitSoundHolder;
	public AudioClip BulletHitSound;
    public GameObject VFX;
	public GameObject ScoreHolder;
    // Use this for initialization
    void Start () {
        ScoreHolder = GameObject.FindGameObjectWithTag("MainCamera");
    }
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.transform.tag == "PlayerBullet" || col.transform.tag == "PlayerMissile")
        {
			col.transform.gameObject.SetActive(false);
			this.gameObject.SetActive(false);
			BulletHitSoundHolder.PlayOneShot(BulletHitSound);
            // The effect uses its prefab's own rotation.
            Instantiate(VFX, this.transform.position, VFX.transform.rotation);
            ScoreHolder.GetComponent<ScoreManager>().IncScore();
        }
	}
}
