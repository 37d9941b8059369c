/*
 * Turns touches on scene objects into menu, pause, settings and power-up actions. Each frame
 * Update runs Devices, which raycasts every touch and stores the result in the shared hit field;
 * ClickFunctions then acts on press and ClickFunctionsUp on release, both choosing a branch by the
 * name of the hit object. Settings live in PlayerPrefs, where 0 means on and 1 means off, and
 * Start redraws the Menu scene's switches from them. Most menu buttons play a click and show a
 * highlight on press, then hide it and change screen or scene on release.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ClickableObjects : MonoBehaviour {

	public GameObject ClickSound;
    public GameObject SettingScreen;
    public GameObject MenuScreen;
	public GameObject AboutScreen;
	public GameObject HelpScreen;
	public GameObject LeaderBoardScreen;
	public GameObject BGSoundSwitch;
	public GameObject VibrationSwitch;
    public GameObject VFXSoundSwitch;
	public GameObject PauseScreen;
	public GameObject QuitPopUp;
	/// <summary>
	/// Gameplay objects hidden while the pause screen shows and shown again on Resume.
	/// </summary>
	public GameObject[] ObjToHideOnPauseScreenActive;
    /// <summary>
    /// Press highlights: index 0 is shown for Play, 2 for About, 3 for Settings, 4 for RateUs and 5
    /// for LeaderBoard, so the array needs at least six entries in that order.
    /// </summary>
    public GameObject[] ClickObjects;
	Camera mainCamera;
	/// <summary>
	/// Written by Devices or Pc just before ClickFunctions or ClickFunctionsUp run; those handlers
	/// read no other input, so they may only be called after a successful raycast.
	/// </summary>
	RaycastHit hit;
	public AudioSource PowerSelectHolder;
	public AudioClip Click_Sound;
	public AudioClip PowerClick_Sound;
	public ShowMessageFromHQ MessageStop;
	public PlayerManager PlayerManagerClass;
    public ScoreManager Score;
	/// <summary>
	/// Top-level menu panel: Home in the Menu scene returns to it, and OptionOnFirstMenu leaves it
	/// for MenuScreen.
	/// </summary>
	public GameObject FirstMenu;
	void Start () {
		// Unfreezes time in case Pause stopped it before this scene loaded, since timeScale
		// carries across scene loads.
		Time.timeScale = 1;
		mainCamera = Camera.main;

		// Only the Menu scene has the three switch objects. A missing key reads as 0, so every
		// switch starts as on.
		if(SceneManager.GetActiveScene().name == "Menu")
		{
			if(PlayerPrefs.GetInt("BGSound") == 0)
			{
				BGSoundSwitch.GetComponent<tk2dSprite>().SetSprite("on");
			}
			else
			{
				BGSoundSwitch.GetComponent<tk2dSprite>().SetSprite("off");
			}
			if(PlayerPrefs.GetInt("VFXSound") == 0)
			{
				VFXSoundSwitch.GetComponent<tk2dSprite>().SetSprite("on");
			}
			else
			{
				VFXSoundSwitch.GetComponent<tk2dSprite>().SetSprite("off");
			}
			if(PlayerPrefs.GetInt("Vibration") == 0)
			{
				VibrationSwitch.GetComponent<tk2dSprite>().SetSprite("on");
			}
			else
			{
				VibrationSwitch.GetComponent<tk2dSprite>().SetSprite("off");
			}
		}
        
	}
	
	// Update is called once per frame
	void Update () {
		Devices();
    }
	public void Devices()
	{
		// Every touch is raycast into the scene; a touch over no collider does nothing, and one
		// that hits stores its result in hit for the handlers.
		foreach (Touch touch in Input.touches)
        {
            Ray ray1 = Camera.main.ScreenPointToRay(touch.position);

            // Shoot a ray into the sceen and store where it hits
            if (Physics.Raycast(ray1, out hit))
            {
                // A touch that begins on a button fires the press handlers; one that ends or is
                // cancelled fires the release handlers for whatever is under the finger then, so
                // lifting off elsewhere skips the button's release action.
                if (touch.phase == TouchPhase.Began)
                {
                    ClickFunctions();
                }
                if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                {
                    ClickFunctionsUp();
                }
            }
        }
	}
	/// <summary>
	/// Mouse version of Devices: a left-button press and release go to the same two handlers, using
	/// the camera cached in Start.
	/// </summary>
	public void Pc()
	{
		// Convert mouse position to a ray
		Ray ray = mainCamera.ScreenPointToRay(Input.mousePosition);

		// Shoot a ray into the sceen and store where it hits
		if (Physics.Raycast(ray, out hit))
		{
			
			// Check for click & release
			if (Input.GetMouseButtonDown(0))
			{
				 ClickFunctions();
			}
			if (Input.GetMouseButtonUp(0))
			{
			   ClickFunctionsUp();
			}

		}
	}
    void ClickFunctions()
    {
		if (hit.transform.name == "Yes")
		{
			Application.Quit();
		}
		if (hit.transform.name == "No")
		{
			QuitPopUp.SetActive(false);
		}
		// Steps Level1 to Level4 on to the next level. LoadScene switches scenes only at the end
		// of the frame, so the active name stays the same through the later checks and only one
		// load is requested; Level5 and other scenes have no next step here.
		if(hit.transform.name == "NextLevel")
		{
			
			if(SceneManager.GetActiveScene().name == "Level1")
			{
				SceneManager.LoadScene("Level2");
			}
			if(SceneManager.GetActiveScene().name == "Level2")
			{
				SceneManager.LoadScene("Level3");
			}
            if (SceneManager.GetActiveScene().name == "Level3")
			{
				SceneManager.LoadScene("Level4");
			}
			
			if(SceneManager.GetActiveScene().name == "Level4")
			{
				SceneManager.LoadScene("Level5");
			}
			
		}

		// Power-up buttons only work while their sprite is blue_box and CurrentPowerUp holds their
		// number: 1 Speed, 2 Missile, 3 Laser, 4 Double, 5 Shield, 6 Triple. For example, with
		// CurrentPowerUp 3 a Laser press sets ActivateLaser and resets the slot to 0, so a second
		// press does nothing.
		if (hit.transform.name == "Speed")
		{
			if (hit.transform.gameObject.GetComponent<tk2dSprite>().CurrentSprite.name == "blue_box")
			{
				if (PlayerManagerClass.CurrentPowerUp == 1)
				{
					PlayerManagerClass.ActivateSpeed = true;
					PlayerManagerClass.CurrentPowerUp = 0;
					PowerSelectHolder.PlayOneShot(PowerClick_Sound);
				}
			}
		}
		if (hit.transform.name == "Missile")
        {
            if (hit.transform.gameObject.GetComponent<tk2dSprite>().CurrentSprite.name == "blue_box")
            {
                if (PlayerManagerClass.CurrentPowerUp == 2)
                {
                    PlayerManagerClass.ActivateMissile = true;
				    PlayerManagerClass.CurrentPowerUp = 0;
					PowerSelectHolder.PlayOneShot(PowerClick_Sound);
                }
            }
		}
		if (hit.transform.name == "Laser")
        {
            if (hit.transform.gameObject.GetComponent<tk2dSprite>().CurrentSprite.name == "blue_box")
            {
                if (PlayerManagerClass.CurrentPowerUp == 3)
                {
                    PlayerManagerClass.ActivateLaser = true;
				    PlayerManagerClass.CurrentPowerUp = 0;
					PowerSelectHolder.PlayOneShot(PowerClick_Sound);
                }
            }
		}
		if (hit.transform.name == "Double")
        {
            if (hit.transform.gameObject.GetComponent<tk2dSprite>().CurrentSprite.name == "blue_box")
            {
                if (PlayerManagerClass.CurrentPowerUp == 4)
                {
                    PlayerManagerClass.ActivateDouble = true;
				    PlayerManagerClass.CurrentPowerUp = 0;
					PowerSelectHolder.PlayOneShot(PowerClick_Sound);
                }
            }
		}
		if (hit.transform.name == "Shield")
        { 
            if (hit.transform.gameObject.GetComponent<tk2dSprite>().CurrentSprite.name == "blue_box")
            {
                // Shield also needs ShieldAlreadyClicked to be false; otherwise the held power-up
                // stays in the slot.
                if (PlayerManagerClass.CurrentPowerUp == 5 && !PlayerManagerClass.ShieldAlreadyClicked)
                {
                    PlayerManagerClass.ActivateShield = true;
				    PlayerManagerClass.CurrentPowerUp = 0;
					PowerSelectHolder.PlayOneShot(PowerClick_Sound);
                }
            }
		}

		if (hit.transform.name == "Triple")
        {
            if (hit.transform.gameObject.GetComponent<tk2dSprite>().CurrentSprite.name == "blue_box")
            {
                if (PlayerManagerClass.CurrentPowerUp == 6)
                {
                    PlayerManagerClass.ActivateTripple = true;
				    PlayerManagerClass.CurrentPowerUp = 0;
					PowerSelectHolder.PlayOneShot(PowerClick_Sound);
                }
            }
		}

        // On press, shows the Play highlight and clears the saved power-up flags and CurrentScore
        // so a new run starts from zero; the Level1 load waits for release.
        if (hit.transform.name == "Play")
        {
            CommonThingForClickingDown();
			ClickObjects[0].SetActive(true);
			PlayerPrefs.SetInt("ActivateSpeed",0);
			PlayerPrefs.SetInt("ActivateMissile",0);
			PlayerPrefs.SetInt("ActivateLaiser",0);
			PlayerPrefs.SetInt("ActivateShield",0);
			PlayerPrefs.SetInt("ActivateDouble",0);
			PlayerPrefs.SetInt("ActivateTripple",0);
            PlayerPrefs.SetInt("CurrentScore",0);
        }
        if (hit.transform.name == "Help")
        {
            // Unlike the other menu buttons, Help changes scene on press rather than on release.
            SceneManager.LoadScene("HelpScreen");
        }
        if (hit.transform.name == "About")
        {
            CommonThingForClickingDown();
			ClickObjects[2].SetActive(true);
        }
        if (hit.transform.name == "Settings")
        {
			CommonThingForClickingDown();
			ClickObjects[3].SetActive(true);
        }

		if (hit.transform.name == "RateUs")
        {
			CommonThingForClickingDown();
			ClickObjects[4].SetActive(true);
        }
        if (hit.transform.name == "LeaderBoard")
        {
			CommonThingForClickingDown();
			ClickObjects[5].SetActive(true);
        }
        if (hit.transform.name == "Retry")
        {
            // Unfreezes time in case Pause stopped it; the PlayerPrefs writes after LoadScene
            // still run this frame, as the scene switch is deferred to the end of the frame.
            Time.timeScale = 1;
            SceneManager.LoadScene("Level1");
			PlayerPrefs.SetInt("ActivateSpeed",0);
			PlayerPrefs.SetInt("ActivateMissile",0);
			PlayerPrefs.SetInt("ActivateLaiser",0);
			PlayerPrefs.SetInt("ActivateShield",0);
			PlayerPrefs.SetInt("ActivateDouble",0);
			PlayerPrefs.SetInt("ActivateTripple",0);

            Score.UpdateLeaderBoard();
        }
		if(hit.transform.name == "Home")
		{
            // Home has three meanings: inside the Menu scene it closes every subscreen and returns
            // to FirstMenu; from HelpScreen it loads Menu; from any other scene it unfreezes time,
            // loads Menu, updates the leaderboard and clears the saved power-up flags.
            if (SceneManager.GetActiveScene().name == "Menu")
            {
                CommonThingForClickingDown();
                SettingScreen.SetActive(false);
                AboutScreen.SetActive(false);
                HelpScreen.SetActive(false);
                LeaderBoardScreen.SetActive(false);
                MenuScreen.SetActive(false);
                FirstMenu.SetActive(true);
            }
            else if (SceneManager.GetActiveScene().name == "HelpScreen")
            {
                SceneManager.LoadScene("Menu");
            }
            else
            {
                Time.timeScale = 1;
                SceneManager.LoadScene("Menu");
                Score.UpdateLeaderBoard();
                PlayerPrefs.SetInt("ActivateSpeed", 0);
                PlayerPrefs.SetInt("ActivateMissile", 0);
                PlayerPrefs.SetInt("ActivateLaiser", 0);
                PlayerPrefs.SetInt("ActivateShield", 0);
                PlayerPrefs.SetInt("ActivateDouble", 0);
                PlayerPrefs.SetInt("ActivateTripple", 0);
            }
        }
        if(hit.transform.name == "Pause")
        {
			ClickSound.GetComponent<AudioSource>().PlayOneShot(Click_Sound);
			// A timeScale of 0 stops time-based motion, but Update still runs, so touches keep
			// reaching Resume.
			Time.timeScale = 0;
			for(int i = 0;i<ObjToHideOnPauseScreenActive.Length;i++)
			{
				ObjToHideOnPauseScreenActive[i].SetActive(false);
			}
			PauseScreen.SetActive(true);
        }
		
        if(hit.transform.name == "Resume")
        {
			ClickSound.GetComponent<AudioSource>().PlayOneShot(Click_Sound);
			Time.timeScale = 1;
			for(int i = 0;i<ObjToHideOnPauseScreenActive.Length;i++)
			{
				ObjToHideOnPauseScreenActive[i].SetActive(true);
			}
			PauseScreen.SetActive(false);
        }
		// Each switch flips its sprite and stores the matching pref: on becomes off with 1,
		// anything else becomes on with 0. DeactiveSoundOrVFXOrVibration rereads these keys every
		// frame and applies the change.
		if(hit.transform.name == "BGSound")
        {
			CommonThingForClickingDown();
			if(hit.transform.gameObject.GetComponent<tk2dSprite>().CurrentSprite.name == "on")
			{
				hit.transform.gameObject.GetComponent<tk2dSprite>().SetSprite("off");
				PlayerPrefs.SetInt("BGSound",1);
			}
			else
			{
				hit.transform.gameObject.GetComponent<tk2dSprite>().SetSprite("on");
				PlayerPrefs.SetInt("BGSound",0);
			}
        }
        if (hit.transform.name == "Vibration")
        {
			CommonThingForClickingDown();
			if(hit.transform.gameObject.GetComponent<tk2dSprite>().CurrentSprite.name == "on")
			{
				hit.transform.gameObject.GetComponent<tk2dSprite>().SetSprite("off");
				PlayerPrefs.SetInt("Vibration",1);
			}
			else
			{
				hit.transform.gameObject.GetComponent<tk2dSprite>().SetSprite("on");
				PlayerPrefs.SetInt("Vibration",0);
			}
        }
		if(hit.transform.name == "VFXSound")
        {
			CommonThingForClickingDown();
			if(hit.transform.gameObject.GetComponent<tk2dSprite>().CurrentSprite.name == "on")
			{
				hit.transform.gameObject.GetComponent<tk2dSprite>().SetSprite("off");
				PlayerPrefs.SetInt("VFXSound",1);
			}
			else
			{
				hit.transform.gameObject.GetComponent<tk2dSprite>().SetSprite("on");
				PlayerPrefs.SetInt("VFXSound",0);
			}
        }

		// First-menu buttons only show a pressed sprite and click on press; their action comes on
		// release in ClickFunctionsUp.
		if(hit.transform.name == "PlayOnFirstMenu")
		{
			hit.transform.gameObject.GetComponent<tk2dSprite>().SetSprite("play_click");
			ClickSound.GetComponent<AudioSource>().PlayOneShot(Click_Sound);
		}

		if(hit.transform.name == "OptionOnFirstMenu")
		{
			hit.transform.gameObject.GetComponent<tk2dSprite>().SetSprite("play_click");
			ClickSound.GetComponent<AudioSource>().PlayOneShot(Click_Sound);
		}
    }
    /// <summary>
    /// Release handlers; hit holds the object under the finger at release, which may differ from
    /// the one pressed.
    /// </summary>
    void ClickFunctionsUp()
    {

		if(hit.transform.name == "PlayOnFirstMenu")
		{
			SceneManager.LoadScene("Level1");
			// The sprite goes back to play_btn after the load is requested, which still happens
			// before the scene switches.
			hit.transform.gameObject.GetComponent<tk2dSprite>().SetSprite("play_btn");
		}

		if(hit.transform.name == "OptionOnFirstMenu")
		{
			// Leaves the first menu for MenuScreen with every subscreen closed, then restores the
			// button sprite.
			FirstMenu.SetActive(false);
			MenuScreen.SetActive(true);
			SettingScreen.SetActive(false);
			AboutScreen.SetActive(false);
			HelpScreen.SetActive(false);
			LeaderBoardScreen.SetActive(false);
			hit.transform.gameObject.GetComponent<tk2dSprite>().SetSprite("play_btn");
		}

		if(hit.transform.name == "Play")
		{
			CommonThingForClickingUp();
			SceneManager.LoadScene("Level1");
		}
		if(hit.transform.name == "Help")
		{
			CommonThingForClickingUp();
			// Each subscreen opened from the menu, and the rating page, also sets
			// MessageStop.Disturbed.
			MessageStop.Disturbed = true;
			HelpScreen.SetActive(true);
			MenuScreen.SetActive(false);
		}
		if(hit.transform.name == "About")
		{
			CommonThingForClickingUp();
			MessageStop.Disturbed = true;
			AboutScreen.SetActive(true);
			MenuScreen.SetActive(false);
		}
		if(hit.transform.name == "Settings")
		{
			CommonThingForClickingUp();
			SettingScreen.SetActive(true);
			MenuScreen.SetActive(false);
			MessageStop.Disturbed = true;
		}
        if (hit.transform.name == "RateUs")
        {
			CommonThingForClickingUp();
			MessageStop.Disturbed = true;
			// Opens the rating page through the platform's URL handler; the menu panels are left
			// as they are.
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.Drarotec.SpaceCarnage");
        }
        if (hit.transform.name == "LeaderBoard")
        {
			CommonThingForClickingUp();
			MessageStop.Disturbed = true;
			LeaderBoardScreen.SetActive(true);
            MenuScreen.SetActive(false);
        }
    }

	/// <summary>
	/// Press feedback: plays the click and hides every highlight, so a caller's later
	/// SetActive(true) leaves exactly one shown.
	/// </summary>
	void CommonThingForClickingDown(){
		ClickSound.GetComponent<AudioSource>().PlayOneShot(Click_Sound);
		for (int i = 0; i < ClickObjects.Length; i++)
		{
			ClickObjects[i].SetActive(false);
		}
	}
	/// <summary>
	/// Release counterpart: hides all highlights without the sound.
	/// </summary>
	void CommonThingForClickingUp(){
		 for (int i = 0; i < ClickObjects.Length; i++)
		{
			ClickObjects[i].SetActive(false);
		}
	}
}
