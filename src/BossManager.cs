/*
 * Drives the boss fight. Once the entry animation stops, minions are enabled after 0.1 seconds.
 * Every 9 seconds the boss restarts UpAndDown and turns on minion motion and shooting, plus its
 * own shots, which go through MinionAmoMechanim every ShootAt seconds. Player projectiles that hit
 * it are disabled, but they cost health and add score only once CantBeHarmed is set. At zero
 * health it stops, hides its bullets and hands over to BossEnding.
 */
using UnityEngine;

public class BossManager : MonoBehaviour 
{
	public MinionAmoMechanim Shoot;
	public Transform PosToShootFrom;
	public MinionManager ManageMinnion;
	public float sec;
	public float ShootAt;
	
	public bool ActivateShooting;
	
	public bool EnteryDone;
	public bool CantBeHarmed;
	
	public float tim;
	public AudioClip hitSound;
    public AudioSource HitSoundSource;
    public GameObject HitEffect;
	public HealthClass Health;
	public GameObject[] Minnions;
	public GameObject[] bullets;
	public BossEnding End;
	public ScoreManager Score;
    public bool GiveHitSound;
		
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	Minnions = GameObject.FindGameObjectsWithTag("Minnion");

	if(!gameObject.GetComponent<Animation>().IsPlaying("BossEnters"))
	{
	EnteryDone = true;
	}
	if(EnteryDone)
	{
	tim+=1*Time.deltaTime;
	 if(tim>0.1f)
	 {
	 ManageMinnion.ActivateMinnion = true;
	 }
	 if(tim>9f)
	 {
	  gameObject.GetComponent<Animation>().Play("UpAndDown");
	  ManageMinnion.ActivateMotion = true;
	  ManageMinnion.ActivateShooting = true;
	  ActivateShooting = true;
	  tim = 0;
	  GiveHitSound = true;
	}
	}
	if(ActivateShooting)
	{
	 ShootMechanim();
	}
	
	// FindGameObjectsWithTag returns only active objects, so this holds from the first frame no
	// minion is active. It then keeps the minion flags off.
	if(Minnions.Length==0||Minnions == null)
	{
	
	ManageMinnion.ActivateMinnion = false;
	ManageMinnion.ActivateMotion = false;
	ManageMinnion.ActivateShooting = false;
	CantBeHarmed = true;
	}
	
	if(Health.HealthIsZero)
	{
	gameObject.GetComponent<Animation>().enabled = false;
	ActivateShooting = false;
	for (int i = 0; i < bullets.Length;i++)
	{
	
	bullets[i].SetActive(false);
	}
	End.bossHealthIsZero = true;
	}
	}
	
	void OnTriggerEnter2D(Collider2D col)
	{
	if(col.transform.tag=="PlayerBullet"||col.transform.tag=="PlayerMissile")
	{
	   col.transform.gameObject.SetActive(false);
	 if(GiveHitSound)
	 {
	   HitSoundSource.PlayOneShot(hitSound);
	   Instantiate(HitEffect,transform.position,HitEffect.transform.rotation);
	  }
	
	  if(CantBeHarmed)
	  {
		Score.IncScore();
		Health.TotalHealth--;
      }
	}
	}
	
	void ShootMechanim()
	{
		sec+=1*Time.deltaTime;
		    if(sec>ShootAt)
		   {
		     Shoot.PointOfGeneration = PosToShootFrom;
			 Shoot.Shoot();
		     sec = 0;
		   }
	}
}
