/*
 * Lets a minion take damage only while its MinionManager reports ActivateShooting. Each accepted
 * player bullet or missile adds score, removes one health point, is deactivated, and triggers a
 * hit sound and effect. Once the shared HealthClass reports zero, the minion spawns DieEffect and
 * deactivates itself.
 */
using UnityEngine;


public class MinionHealthManger : MonoBehaviour {

    public HealthClass HEalth;

    public AudioClip hitSound;
    public AudioSource HitSoundSource;

    public bool CanBeKilled;

    public MinionManager Ready;

    public GameObject DieEffect;
    public ScoreManager Score;
    public GameObject ExplosionEffect ;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        CanBeKilled = Ready.ActivateShooting;

        if(HEalth.HealthIsZero)
        {
            Instantiate(DieEffect, transform.position, transform.rotation);
            gameObject.SetActive(false);
        }
	}

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.transform.tag == "PlayerBullet" || col.transform.tag == "PlayerMissile")
        {
            // Hits that arrive before the minion can be killed leave the projectile active, so it
            // passes through.
            if (CanBeKilled)
            {
                Score.IncScore();
            
                 HEalth.TotalHealth--;

                col.transform.gameObject.SetActive(false);

                HitSoundSource.PlayOneShot(hitSound);

                Instantiate(ExplosionEffect, transform.position, ExplosionEffect.transform.rotation);
            }
        }
    }
}
