/*
 * Runs the player ship. Start restores the power-up flags from PlayerPrefs. Each frame it fires
 * when a touch is released over an object named "Fire", counts down the shield and applies the
 * active power-ups to the joystick speed, helper ships and power-up buttons. It also handles
 * damage from triggers and particles, which brings a short invulnerable flicker, power-up resets
 * and, at zero health, game over. Picking up power-ups moves a highlight through six button slots
 * and wraps after the sixth.
 */
using UnityEngine;

public class PlayerManager : MonoBehaviour {
	private RaycastHit hit;
	private Ray ray;
	private Camera MCamera;
	public GameObject PlayerPlane;
	public GameObject GameOverScreen;
	public GameObject[]ObjUWantToHideWhenGameOver;
	public GameObject[] Helper;
	public GameObject[]PowerUpHolder;
	/// <summary>
	/// Main, first helper and second helper shooters, for shots and for missiles.
	/// </summary>
	public BulletMechanim FireShot,FireShot_Helper_1,FireShot_Helper_2,FireMissile,FireMissile_Helper_1,FireMissile_Helper_2;
	public HealthClass PlayerHealth;
	public bool HealthZero;
	public GameObject PlayerDiedEffect;
	public AudioSource PlayerDieSoundHodler,PowerUpSoundHodler;
	public AudioClip PlayerDieSound,PowerUpSound;
	public bool VibrationIsActive;
	/// <summary>
	/// HitByEnemy starts the flicker run from Update; Once makes each flicker cycle count a single
	/// time.
	/// </summary>
	private bool HitByEnemy,Once;
	public bool ActivateSpeed;
	public bool ActivateMissile;
	public bool ActivateLaser;
	public bool ActivateShield;
	public bool ActivateDouble;
	public bool ActivateTripple;
	/// <summary>
	/// sec times the flicker cycles; secShield counts the seconds the shield has been on.
	/// </summary>
	private float sec,secShield;
	/// <summary>
	/// Joystick axis speeds captured in Start, so the speed power-up can be undone.
	/// </summary>
	private float NormalSpeedX,NormalSpeedY;
	public float EnhancedSpeed;
	private int CountOfFlickering;
	/// <summary>
	/// Which power-up button is highlighted: value n highlights PowerUpHolder[n-1], and 0 means
	/// none.
	/// </summary>
	public int CurrentPowerUp;
	public int TimeToCloseShild;
	/// <summary>
	/// Set once the shield has been set up, so that setup runs once for each activation.
	/// </summary>
	public bool ShieldAlreadyClicked;
	public ETCJoystick PlayerSpeedIncrease;
	public tk2dTextMesh Health;
	public ScoreManager Score;
	public GameObject PauseScreen;
	public GameObject ShieldHolder;
	public GameObject[]UpFlames,NormalFlames,DownFlames;
	void Start () {
		MCamera = Camera.main;
		// Time.timeScale is global, so the 0.2 set at game over would otherwise carry into a
		// reload.
		Time.timeScale = 1;
		// Saved before ActivatePowers can replace them with EnhancedSpeed.
		NormalSpeedX = PlayerSpeedIncrease.axisX.speed;
		NormalSpeedY = PlayerSpeedIncrease.axisY.speed;


		// Only a stored 1 turns a flag on; a missing key reads as 0. The key names must match the
		// ones written in ActivatePowers and on damage, including "ActivateLaiser".
		if (PlayerPrefs.GetInt ("ActivateSpeed") == 1) {
						ActivateSpeed = true;
				} else {
						ActivateSpeed = false;
						}
		if (PlayerPrefs.GetInt ("ActivateMissile") == 1) {
				ActivateMissile = true;
				} else {
				ActivateMissile = false;
				}
		if (PlayerPrefs.GetInt ("ActivateLaiser") == 1) {
				ActivateLaser = true;
				} else {
				ActivateLaser = false;
				}
		if (PlayerPrefs.GetInt ("ActivateShield") == 1) {
			ActivateShield = true;
				} else {
				ActivateShield = false;
				}
		if (PlayerPrefs.GetInt ("ActivateDouble") == 1) {
				ActivateDouble = true;
				} else {
				ActivateDouble = false;
				}
		if (PlayerPrefs.GetInt ("ActivateTripple") == 1) {
				ActivateTripple = true;
				} else {
				ActivateTripple = false;
				}
	}
	void Update () {
		// Input is checked first, so a tap fires using the previous frame's power-up state.
		CheckingPlatform ();
			if (HitByEnemy) {
			HitByEnemyShowEffect ();
		}
		if (ActivateShield) {
			// Example: with TimeToCloseShild 5, the shield turns off on the first frame secShield
			// passes 5. This clears its saved flag and lets it be set up again.
			secShield += 1 * Time.deltaTime;
			if(secShield>TimeToCloseShild)
			{
				ActivateShield=false;
				PlayerPrefs.SetInt("ActivateShield",0);
				ShieldAlreadyClicked=false;
				}
				} 
			else {
			// Reset while the shield is off, so each activation gets the full time.
			secShield=0;
				}
		// Power-ups are not applied again while the pause screen is shown.
		if (!PauseScreen.activeSelf) {
			ActivatePowers ();
				}
		Health.text = PlayerHealth.TotalHealth.ToString ();
	}
		void OnTriggerEnter2D(Collider2D Col)
		{
		// Any of these tags, or an object named BossShield, damages the player; an active shield
		// blocks all of them.
		if (Col.transform.tag == "Enemy_1" || Col.transform.tag=="Enemy_2" || Col.transform.tag=="Enemy_2_Down" || Col.transform.tag=="Enemy_Bullet" || Col.transform.tag == "Minnion" || Col.transform.tag=="Env" || Col.transform.tag== "EnemyLevel2" || Col.transform.tag == "FirstBubble" || Col.transform.name== "BossShield") {
			if(!ActivateShield){
			PlayerHealth.GetAttacked ();
			// Starts the flicker in Update, which turns the plane's collider off for about three
			// cycles.
			HitByEnemy=true;
			if(VibrationIsActive){
			Handheld.Vibrate ();
			}
			Debug.Log("asdasd");
			// Every unshielded hit removes all power-ups, both saved and in memory, and sets the
			// saved score to 0.
			PlayerPrefs.SetInt("ActivateSpeed",0);
			PlayerPrefs.SetInt("ActivateMissile",0);
			PlayerPrefs.SetInt("ActivateLaiser",0);
			PlayerPrefs.SetInt("ActivateShield",0);
			PlayerPrefs.SetInt("ActivateDouble",0);
			PlayerPrefs.SetInt("ActivateTripple",0);
			PlayerPrefs.SetInt("CurrentScore",0);
			CurrentPowerUp=0;
			ActivateSpeed=false;
			ActivateMissile=false;
			ActivateLaser=false;
			ActivateShield=false;
			ActivateTripple=false;
			ActivateDouble=false;
			// Every button goes back to the unselected look.
			for(int i=0;i<PowerUpHolder.Length;i++)
			{
				PowerUpHolder[i].GetComponent<tk2dSprite>().SetSprite("white_box");
			}
			PlayerDieSoundHodler.PlayOneShot(PlayerDieSound);
			HealthZero = PlayerHealth.HealthIsZero;
			// Game over spawns the death effect, hides the listed objects, shows the game-over
			// screen, removes this manager and slows time to 0.2.
			if(HealthZero)
			{
				Instantiate (PlayerDiedEffect, PlayerPlane.transform.position, PlayerPlane.transform.rotation);
				foreach(GameObject obj in ObjUWantToHideWhenGameOver)
				{
					obj.SetActive(false);
				}
				GameOverScreen.SetActive(true);
				// Destroy takes effect at the end of the frame, so the lines after it still run.
				Destroy (gameObject);
					Time.timeScale = 0.2f;
					PlayerPrefs.SetInt("ActivateSpeed",0);
					PlayerPrefs.SetInt("ActivateMissile",0);
					PlayerPrefs.SetInt("ActivateLaiser",0);
					PlayerPrefs.SetInt("ActivateShield",0);
					PlayerPrefs.SetInt("ActivateDouble",0);
					PlayerPrefs.SetInt("ActivateTripple",0);
					PlayerPrefs.SetInt("CurrentScore",0);
			}
			}
				}
		// Each pickup moves the highlight on by one: case n highlights PowerUpHolder[n-1] after
		// clearing all slots. For example, a pickup at 6 makes 7, which resets to 1 and highlights
		// slot 0 again.
		if (Col.transform.tag == "PowerUp") {
			CurrentPowerUp++;
			Destroy(Col.transform.gameObject);
			PowerUpSoundHodler.PlayOneShot(PowerUpSound);
			switch(CurrentPowerUp)
			{
			case 1:
				for(int i=0;i<PowerUpHolder.Length;i++)
				{
					PowerUpHolder[i].GetComponent<tk2dSprite>().SetSprite("white_box");
				}
				PowerUpHolder[0].GetComponent<tk2dSprite>().SetSprite("blue_box");
				ShieldAlreadyClicked=false;
				break;
			case 2:
				for(int i=0;i<PowerUpHolder.Length;i++)
				{
					PowerUpHolder[i].GetComponent<tk2dSprite>().SetSprite("white_box");
				}
				PowerUpHolder[1].GetComponent<tk2dSprite>().SetSprite("blue_box");
				ShieldAlreadyClicked=false;
				break;
			case 3:
				for(int i=0;i<PowerUpHolder.Length;i++)
				{
					PowerUpHolder[i].GetComponent<tk2dSprite>().SetSprite("white_box");
				}
				ShieldAlreadyClicked=false;
				PowerUpHolder[2].GetComponent<tk2dSprite>().SetSprite("blue_box");
				break;
			case 4:
				for(int i=0;i<PowerUpHolder.Length;i++)
				{
					PowerUpHolder[i].GetComponent<tk2dSprite>().SetSprite("white_box");
				}
				ShieldAlreadyClicked=false;
				PowerUpHolder[3].GetComponent<tk2dSprite>().SetSprite("blue_box");
				break;
			case 5:
				// This case leaves ShieldAlreadyClicked as it is.
				for(int i=0;i<PowerUpHolder.Length;i++)
				{
					PowerUpHolder[i].GetComponent<tk2dSprite>().SetSprite("white_box");
				}
				PowerUpHolder[4].GetComponent<tk2dSprite>().SetSprite("blue_box");
				break;
			case 6:

				for(int i=0;i<PowerUpHolder.Length;i++)
				{
					PowerUpHolder[i].GetComponent<tk2dSprite>().SetSprite("white_box");
				}
				ShieldAlreadyClicked=false;
				PowerUpHolder[5].GetComponent<tk2dSprite>().SetSprite("blue_box");
				break;
			case 7:
				CurrentPowerUp=1;
				
				for(int i=0;i<PowerUpHolder.Length;i++)
				{
					PowerUpHolder[i].GetComponent<tk2dSprite>().SetSprite("white_box");
				}
				ShieldAlreadyClicked=false;
				PowerUpHolder[0].GetComponent<tk2dSprite>().SetSprite("blue_box");
				break;
					}

			}
		}
	/// <summary>
	/// For each flag, an active power disables its button's collider, blanks its label and saves 1
	/// under its key. An inactive one enables the button again and restores the label. This runs on
	/// every frame the game is not paused.
	/// </summary>
	void ActivatePowers()
	{
				if (ActivateSpeed) {
			PowerUpHolder[0].GetComponent<BoxCollider>().enabled=false;
			PowerUpHolder[0].transform.GetChild(0).GetComponent<tk2dTextMesh>().text=string.Empty;
			PlayerPrefs.SetInt("ActivateSpeed",1);
			// Speed swaps the joystick axis speeds between EnhancedSpeed and the speeds saved in
			// Start.
			PlayerSpeedIncrease.axisX.speed =EnhancedSpeed;
			PlayerSpeedIncrease.axisY.speed =EnhancedSpeed;
				} else {
			PowerUpHolder[0].GetComponent<BoxCollider>().enabled=true;
			PowerUpHolder[0].transform.GetChild(0).GetComponent<tk2dTextMesh>().text="SPEED";
			PlayerSpeedIncrease.axisX.speed =NormalSpeedX;
			PlayerSpeedIncrease.axisY.speed =NormalSpeedY;
				}
				if (ActivateMissile) {
			PowerUpHolder[1].GetComponent<BoxCollider>().enabled=false;
					PowerUpHolder [1].transform.GetChild (0).GetComponent<tk2dTextMesh> ().text = string.Empty;
			PlayerPrefs.SetInt("ActivateMissile",1);
				} else {
			PowerUpHolder[1].GetComponent<BoxCollider>().enabled=true;
			PowerUpHolder[1].transform.GetChild(0).GetComponent<tk2dTextMesh>().text="MISSILE";
				}		
				if (ActivateLaser) {
			PowerUpHolder[2].GetComponent<BoxCollider>().enabled=false;
					PowerUpHolder [2].transform.GetChild (0).GetComponent<tk2dTextMesh> ().text = string.Empty;
			PlayerPrefs.SetInt("ActivateLaiser",1);
				} else {
			PowerUpHolder[2].GetComponent<BoxCollider>().enabled=true;
			PowerUpHolder[2].transform.GetChild(0).GetComponent<tk2dTextMesh>().text="LASER";
				}
				if (ActivateDouble) {
			PowerUpHolder[3].GetComponent<BoxCollider>().enabled=false;
					PowerUpHolder [3].transform.GetChild (0).GetComponent<tk2dTextMesh> ().text = string.Empty;
			PlayerPrefs.SetInt("ActivateDouble",1);
			// Double uses the first helper ship.
			Helper[0].SetActive(true);
			Helper[0].GetComponent<HelperShip>().Active=true;
			} else {
			PowerUpHolder[3].GetComponent<BoxCollider>().enabled=true;
			PowerUpHolder[3].transform.GetChild(0).GetComponent<tk2dTextMesh>().text="DOUBLE";
			Helper[0].SetActive(false);
			Helper[0].GetComponent<HelperShip>().Active=false;
				}
		if (ActivateShield) {
			// Runs the shield setup once per activation; Update clears ShieldAlreadyClicked when
			// the timer ends.
			if(!ShieldAlreadyClicked)
			{
					ShieldHolder.SetActive(true);
			PowerUpHolder[4].GetComponent<BoxCollider>().enabled=false;
					PowerUpHolder [4].transform.GetChild (0).GetComponent<tk2dTextMesh> ().text = string.Empty;
			PlayerPrefs.SetInt("ActivateShield",1);
					ShieldAlreadyClicked=true;
				}
				} else {
					// When the shield has ended, the shield visual is hidden and its button can be
					// pressed again.
					ShieldHolder.SetActive(false);
			PowerUpHolder[4].GetComponent<BoxCollider>().enabled=true;
			PowerUpHolder[4].transform.GetChild(0).GetComponent<tk2dTextMesh>().text="SHIELD";
				}	
		if (ActivateTripple) {
			// Triple also sets Double, so on later frames the first helper stays on through the
			// Double branch while both helpers are shown.
			ActivateDouble=true;
			PowerUpHolder[5].GetComponent<BoxCollider>().enabled=false;
			PowerUpHolder[5].transform.GetChild(0).GetComponent<tk2dTextMesh>().text=string.Empty;
			PlayerPrefs.SetInt("ActivateTripple",1);
			Helper[0].SetActive(true);
			Helper[1].SetActive(true);
			Helper[0].GetComponent<HelperShip>().Active=true;
			Helper[1].GetComponent<HelperShip>().Active=true;
		} else {
			PowerUpHolder[5].GetComponent<BoxCollider>().enabled=true;
			PowerUpHolder[5].transform.GetChild(0).GetComponent<tk2dTextMesh>().text="TRIPPLE";
			// Only the second helper is turned off here; the first follows Double.
			Helper[1].SetActive(false);
			Helper[1].GetComponent<HelperShip>().Active=false;
				}
		
	}
	void CheckingPlatform()
	{
			ShootMech ();
	}

	public void ShootMech()
	{
	// Each touch is raycast from the main camera with 3D physics, so the Fire button needs a 3D
	// collider. A shot fires only when the touch ends or is cancelled, and each finger released
	// over it fires once.
	foreach (Touch touch in Input.touches) {
			ray = MCamera.ScreenPointToRay (touch.position);
			if (Physics.Raycast (ray, out hit)) {
				if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
					if (hit.transform.name == "Fire") {
						FireShot.Shoot (); 
						if(ActivateMissile)
						{
							FireMissile.Shoot();
						}
						// Double shows and fires only the first helper. Triple, checked next,
						// shows both helpers again and fires both.
						if (ActivateDouble) {
							Helper [0].SetActive (true);
							Helper [1].SetActive (false);
							FireShot_Helper_1.Shoot (); 
							if (ActivateMissile) {
								FireMissile_Helper_1.Shoot ();
							}
							Helper [0].GetComponent<HelperShip> ().Active = true;
							Helper [1].GetComponent<HelperShip> ().Active = false;
						} else {
							Helper[0].GetComponent<HelperShip>().Active=false;
							Helper[1].GetComponent<HelperShip>().Active=false;
							Helper[0].SetActive(false);
							Helper[1].SetActive(false);
						}

						if(ActivateTripple){
							Helper[0].SetActive(true);
							Helper[1].SetActive(true);
							FireShot_Helper_1.Shoot();
							FireShot_Helper_2.Shoot();
							if(ActivateMissile)
							{
							FireMissile_Helper_1.Shoot();
							FireMissile_Helper_2.Shoot();
							}
							Helper[0].GetComponent<HelperShip>().Active=true;
							Helper[1].GetComponent<HelperShip>().Active=true;
						}
						else{
							Helper[1].SetActive(false);
							Helper[1].GetComponent<HelperShip>().Active=false;
						}
				}
			}
		}
		}
	  }
	/// <summary>
	/// Each of these three methods sets the plane sprite and shows one of the three flame groups,
	/// hiding the other two.
	/// </summary>
	public void GoUp()
	{
		PlayerPlane.GetComponent<tk2dSprite>().SetSprite ("PlaneGoUp");
		foreach(GameObject flame in DownFlames)
		{
			flame.SetActive(false);
		}
		foreach(GameObject flame in UpFlames)
		{
			flame.SetActive(true);
		}
		foreach(GameObject flame in NormalFlames)
		{
			flame.SetActive(false);
		}
	}
	public void GoDown()
	{
		PlayerPlane.GetComponent<tk2dSprite>().SetSprite ("PlaneGoDown");

		foreach(GameObject flame in DownFlames)
		{
			flame.SetActive(true);
		}
		foreach(GameObject flame in UpFlames)
		{
			flame.SetActive(false);
		}
		foreach(GameObject flame in NormalFlames)
		{
			flame.SetActive(false);
		}
	}
	public void GoStraight()
	{
		PlayerPlane.GetComponent<tk2dSprite>().SetSprite ("PlaneSide");

		foreach(GameObject flame in DownFlames)
		{
			flame.SetActive(false);
		}
		foreach(GameObject flame in UpFlames)
		{
			flame.SetActive(false);
		}
		foreach(GameObject flame in NormalFlames)
		{
			flame.SetActive(true);
		}
	}
	/// <summary>
	/// Each cycle shows the plane until 0.3 s, hides it from 0.3 to 0.45 s, then shows it, counts
	/// one flicker and resets sec. Three cycles take about 1.35 s, after which the collider comes
	/// back and the hit state clears.
	/// </summary>
	public void HitByEnemyShowEffect()
	{
		if (CountOfFlickering < 3) {
			PlayerPlane.GetComponent<BoxCollider2D>().enabled = false;
			sec+=1*Time.deltaTime;
			if(sec>0.3f && sec<0.45f)
			{
				// Cleared during the hidden phase, so the next visible phase counts exactly one
				// flicker.
				Once=false;
				PlayerPlane.GetComponent<tk2dSprite>().color=new Vector4(1,1,1,0);
			}
			if(sec>0.45f)
			{
				PlayerPlane.GetComponent<tk2dSprite>().color=new Vector4(1,1,1,1);
				if(!Once)
				{
					CountOfFlickering++;
					Once=true;
					sec=0;
				}
			}
				}
		if (CountOfFlickering >= 3) {
			PlayerPlane.GetComponent<BoxCollider2D>().enabled = true;
			sec=0;
			HitByEnemy=false;
			CountOfFlickering=0;
		}
			}
	/// <summary>
	/// Particle hits take the same damage path as triggers, but power-ups and the saved score are
	/// cleared only when health reaches zero.
	/// </summary>
	void OnParticleCollision()
	{
		if(!ActivateShield){
			PlayerHealth.GetAttacked ();
			HitByEnemy=true;
			if(VibrationIsActive){
				Handheld.Vibrate ();
			}
		
			PlayerDieSoundHodler.PlayOneShot(PlayerDieSound);
			HealthZero = PlayerHealth.HealthIsZero;
			if(HealthZero)
			{
				Instantiate (PlayerDiedEffect, PlayerPlane.transform.position, PlayerPlane.transform.rotation);
				foreach(GameObject obj in ObjUWantToHideWhenGameOver)
				{
					obj.SetActive(false);
				}
				GameOverScreen.SetActive(true);
				Destroy (gameObject);
				Time.timeScale = 0.2f;
				PlayerPrefs.SetInt("ActivateSpeed",0);
				PlayerPrefs.SetInt("ActivateMissile",0);
				PlayerPrefs.SetInt("ActivateLaiser",0);
				PlayerPrefs.SetInt("ActivateShield",0);
				PlayerPrefs.SetInt("ActivateDouble",0);
				PlayerPrefs.SetInt("ActivateTripple",0);
				PlayerPrefs.SetInt("CurrentScore",0);
			}

		}
	}
}
