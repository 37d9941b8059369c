/*
 * Applies the saved sound, vibration and effects settings to the scene. Start redraws the optional
 * toggle sprites once, and Update rereads PlayerPrefs every frame, so a switch flipped in
 * ClickableObjects takes effect on the next frame. A pref of 0 means on, and a missing key reads
 * as 0.
 */
using UnityEngine;

public class DeactiveSoundOrVFXOrVibration : MonoBehaviour
{
    public GameObject[] VFXObjects;
    public GameObject BGObjects;
    public GameObject VibrationObjects;
	public tk2dSprite[] ToggleButtons;
	// Use this for initialization
	private void Awake()
    {
        // Caps rendering at 30 frames per second as soon as the object loads.
        Application.targetFrameRate = 30;
    }
    void Start()
	{
		// Toggle sprites are optional; when present they are ordered BG, Vibration, VFX, and at
		// least three are needed.
		if((ToggleButtons!=null)&&(ToggleButtons.Length>0))
		{
			if(PlayerPrefs.GetInt("BGSound") == 0)
			{
				ToggleButtons[0].SetSprite("on");
			}
			else
			{
				ToggleButtons[0].SetSprite("off");
			}
			if(PlayerPrefs.GetInt("Vibration") == 0)
			{
				ToggleButtons[1].SetSprite("on");
			}
			else
			{
				ToggleButtons[1].SetSprite("off");
			}
			if(PlayerPrefs.GetInt("VFXSound") == 0)
			{
				ToggleButtons[2].SetSprite("on");
			}
			else
			{
				ToggleButtons[2].SetSprite("off");
			}
		}
	}
	// Update is called once per frame
	void Update () {
		if(PlayerPrefs.GetInt("BGSound") == 0)
		{
			BGObjects.GetComponent<AudioSource>().enabled = true;
		}
		else
		{
			BGObjects.GetComponent<AudioSource>().enabled = false;
		}
		if(PlayerPrefs.GetInt("Vibration") == 0)
		{
            // VibrationObjects may be left empty in scenes without a PlayerManager to update.
            if (VibrationObjects != null)
            {
                VibrationObjects.GetComponent<PlayerManager>().VibrationIsActive = true;
            }
		}
		else
		{
            if (VibrationObjects != null)
            {
                VibrationObjects.GetComponent<PlayerManager>().VibrationIsActive = false;
            }
		}
		if(PlayerPrefs.GetInt("VFXSound") == 0)
		{
			for(int i = 0;i<VFXObjects.Length;i++)
			{
				VFXObjects[i].GetComponent<AudioSource>().enabled = true;
			}

		}
		else
		{
			for(int i = 0;i<VFXObjects.Length;i++)
			{
				VFXObjects[i].GetComponent<AudioSource>().enabled = false;
			}
		}
	}
}
