/*
 * Runs a boss with a shield cycle and two attacks. Once the entrance animation Level4BossComes is
 * no longer playing, it loops Level4BossMove and keeps the big-bubble hands armed. After
 * TimeToDeactivateShield seconds it drops the shield and fires NoOfShootBeforeShielding volleys
 * from every point in Pos, then restores the shield and resets its timers. It takes damage only
 * while both Hands show the boss_handle_A1 sprite. On zero health it freezes on a destroyed
 * sprite, disables itself and signals BossEnding.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Level4BossManager : MonoBehaviour {

    public MinionAmoMechanim ShootMiniBubbles;

    public Transform[] Pos;

    public int NoOfShootBeforeShielding;

    int Count;

    float sec;

    public float TimeBetweenEachShooting;

    public bool ReadyToShoot;

    public bool ReadyToShootBigBubble;

    public GameObject[] Hands;

    public float sec1;

    public float TimeToDeactivateShield;

    bool Once;

    public GameObject Shield;

    public HealthClass Health;

    public bool HealthIsZero;

    public BossEnding End;

    public GameObject ScoreHolder;

    public GameObject HitEffect;
    // Use this for initialization
    void Start () {
        // Score is credited through the ScoreManager on the object tagged MainCamera, so that
        // object must carry one.
        ScoreHolder = GameObject.FindGameObjectWithTag("MainCamera");
	}	
	// Update is called once per frame
	void Update () {

        if (!gameObject.GetComponent<Animation>().IsPlaying("Level4BossComes"))
        {

            gameObject.GetComponent<Animation>().Play("Level4BossMove");

            ReadyToShootBigBubble = true;

            sec1 = sec1 + 1 * Time.deltaTime;

            if (sec1 > TimeToDeactivateShield)
            {

                // Once makes Boss_4_Fire start only on the first frame after the shield drops, and
                // FrontShoot clears it when the shield returns.
                if (Once == false)
                {

                    gameObject.GetComponent<tk2dSpriteAnimator>().Play("Boss_4_Fire");

                    Once = true;
                }

                Shield.SetActive(false);

                ReadyToShoot = true;

            }
        }

        ShootMechanics();

        HealthIsZero = Health.HealthIsZero;

        // Setting enabled to false stops Update, so this block runs once. ShootMechanics has
        // already run earlier in that same frame.
        if (HealthIsZero)
        {

            gameObject.GetComponent<tk2dSpriteAnimator>().Stop();

            gameObject.GetComponent<tk2dSprite>().SetSprite("5_destroy");

            gameObject.GetComponent<Animation>().enabled = false;

            enabled = false;

           

            End.bossHealthIsZero = HealthIsZero;

        }

	}

    void OnTriggerEnter2D(Collider2D col){

        if (col.transform.tag == "PlayerMissile" || col.transform.tag == "PlayerBullet")

        {

            col.transform.gameObject.SetActive(false);

            // Hits count only while both hands show boss_handle_A1. Otherwise the projectile is
            // still consumed but deals no damage.
            if (Hands[0].GetComponent<tk2dSprite>().CurrentSprite.name == "boss_handle_A1" && Hands[1].GetComponent<tk2dSprite>().CurrentSprite.name == "boss_handle_A1")
            {
                Health.TotalHealth--;
                ScoreHolder.GetComponent<ScoreManager>().IncScore();
                Instantiate(HitEffect, col.transform.position, HitEffect.transform.rotation);
            }
     
    }    
}
	
	public void ShootMechanics()
    {
        // Without the big-bubble flag, every hand's bubble mechanism, parent animation and
        // collider are switched off.
        if (ReadyToShootBigBubble)
        {
            ShootBubble();
        }
        else
        {

            for (int i = 0; i < Hands.Length; i++)
            {

                Hands[i].GetComponent<BigBubbleMechnism>().enabled = false;
                Hands[i].transform.parent.gameObject.GetComponent<Animation>().enabled = false;
                Hands[i].GetComponent<EdgeCollider2D>().enabled = false;

            }
        }

        if (ReadyToShoot)
        {

            FrontShoot();

        }

    }

    public void FrontShoot()
    {

        // Example: with NoOfShootBeforeShielding 3 and TimeBetweenEachShooting 1, volleys fire
        // about 1, 2 and 3 s after the shield drops. On the next frame Count equals 3, so the else
        // branch raises the shield and zeroes sec1, and the shield stays up for another
        // TimeToDeactivateShield seconds.
        if (Count < NoOfShootBeforeShielding)
        {

            sec = sec + 1 * Time.deltaTime;

            if (sec > TimeBetweenEachShooting)
            {

                for (int i = 0; i < Pos.Length; i++)
                {

                    ShootMiniBubbles.PointOfGeneration = Pos[i];

                    ShootMiniBubbles.Shoot();

                }

                Count++;

                sec = 0;

            }

            // The idle attacking loop takes over once Boss_4_Fire is no longer playing.
            if (gameObject.GetComponent<tk2dSpriteAnimator>().IsPlaying("Boss_4_Fire") == false)
            {

                gameObject.GetComponent<tk2dSpriteAnimator>().Play("BossIdleAttacking");

            }

        }
        else
        {

            gameObject.GetComponent<tk2dSpriteAnimator>().Play("BossIdleMoving");

            ReadyToShoot = false;

            Count = 0;

            sec1 = 0;

            Once = false;

            Shield.SetActive(true);

        }
    }

    public void ShootBubble()
    {

        // A hand showing boss_handle_A1 has its bubble mechanism and collider switched off while
        // other hands stay armed. That hand's parent animation is left as it is.
        for (int i = 0; i < Hands.Length; i++)
        {

            if (Hands[i].GetComponent<tk2dSprite>().CurrentSprite.name != "boss_handle_A1")
            {

                Hands[i].GetComponent<BigBubbleMechnism>().enabled = true;

                Hands[i].transform.parent.gameObject.GetComponent<Animation>().enabled = true;

                Hands[i].GetComponent<EdgeCollider2D>().enabled = true;

            }
            else
            {

                Hands[i].GetComponent<BigBubbleMechnism>().enabled = false;
                Hands[i].GetComponent<EdgeCollider2D>().enabled = false;

            }
         
        }
    }
}
