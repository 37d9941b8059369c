/*
 * Handles a player bullet or missile hitting an enemy: the enemy is hidden with a sound and an
 * explosion, a ToGeneratePowerUp counter is raised with the enemy's Transform as its spawn
 * position, and the score rises. Which object is hidden and which counter is used depend on the
 * enemy's tag.
 */
using UnityEngine;

public class DestroyByPlayerBullet : MonoBehaviour {
	public bool HitByPlayerBullet;
	public GameObject ExplosionEffect;
	public AudioSource PowerUpSoundHodler;
	public AudioClip PlayerDieSound;
	public ToGeneratePowerUp PowerCount;
    public ScoreManager Score;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		// Set on any trigger contact, whatever the other collider is.
		this.HitByPlayerBullet = true;
		if(col.gameObject.tag == "PlayerBullet"||col.gameObject.tag == "PlayerMissile")
		{
			// Ordinary enemies hide themselves and credit the ToGeneratePowerUp on their parent,
			// so they must sit under an object carrying one. PosToGenerate receives this Transform
			// itself, not a copy of its position.
			if(this.transform.tag != "Enemy_2" && this.transform.tag != "Enemy_2_Down" && this.transform.tag != "EnemyLevel2")
            {
           	PowerUpSoundHodler.PlayOneShot(PlayerDieSound);
			col.gameObject.SetActive(false);
			this.gameObject.SetActive(false);
			this.transform.parent.gameObject.GetComponent<ToGeneratePowerUp>().Count++;
			this.transform.parent.gameObject.GetComponent<ToGeneratePowerUp>().PosToGenerate = this.transform;
			Instantiate(ExplosionEffect,this.transform.position,ExplosionEffect.transform.rotation);
            }

            // Enemy_2 credits the PowerCount field instead of a parent, and its explosion takes
            // the enemy's own rotation.
            if (this.transform.tag == "Enemy_2")
            {
                PowerUpSoundHodler.PlayOneShot(PlayerDieSound);
                col.gameObject.SetActive(false);
                this.gameObject.SetActive(false);
                PowerCount.Count++;
                PowerCount.PosToGenerate = this.transform;
                Instantiate(ExplosionEffect, this.transform.position, this.transform.rotation);
            }
            if (this.transform.tag == "Enemy_2_Down")
            {
                PowerUpSoundHodler.PlayOneShot(PlayerDieSound);
                col.gameObject.SetActive(false);
                // Enemy_2_Down hides its parent, taking the whole group down with it.
                this.gameObject.transform.parent.gameObject.SetActive(false);
                PowerCount.Count++;
                PowerCount.PosToGenerate = this.transform;
                Instantiate(ExplosionEffect, this.transform.position, ExplosionEffect.transform.rotation);
            }
            // Runs once for every player bullet or missile hit, including EnemyLevel2, which is
            // handled below.
            Score.IncScore();
		}
        if (this.transform.tag == "EnemyLevel2")
        {
            if (col.gameObject.tag == "PlayerBullet" || col.gameObject.tag == "PlayerMissile")
            {
                PowerUpSoundHodler.PlayOneShot(PlayerDieSound);
                col.gameObject.SetActive(false);
                this.gameObject.SetActive(false);
                // Under a parent named Jumper the counter sits one level higher; for example, in a
                // hierarchy A > Jumper > this enemy, A is credited.
                if (this.transform.parent.name != "Jumper")
                {
                    this.transform.parent.gameObject.GetComponent<ToGeneratePowerUp>().Count++;
                    this.transform.parent.gameObject.GetComponent<ToGeneratePowerUp>().PosToGenerate = this.transform;
                }
                else
                {
                    this.transform.parent.parent.gameObject.GetComponent<ToGeneratePowerUp>().Count++;
                    this.transform.parent.parent.gameObject.GetComponent<ToGeneratePowerUp>().PosToGenerate = this.transform;
                }
                Instantiate(ExplosionEffect, this.transform.position, ExplosionEffect.transform.rotation);
            }
        }
        

    }
}
