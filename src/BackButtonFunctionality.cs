/*
 * Handles the Escape key per scene. In Menu it opens the quit pop-up from the first screen or
 * returns from screens 1 to 5 to screen 0. In HelpScreen it opens the quit pop-up. Elsewhere it
 * shows the pause screen and freezes time, unless one of the first three guard objects is active.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class BackButtonFunctionality : MonoBehaviour {
public GameObject[] MenuScreen;
public GameObject QuitPopUp;
public GameObject PauseScreen;
public GameObject[] IfTheseAreActivatedDontWork;
public bool someOnceIsActive;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
  {
	if(SceneManager.GetActiveScene().name!="Menu")
	{
	if(SceneManager.GetActiveScene().name!="HelpScreen")
	{
		if(IfTheseAreActivatedDontWork[0].activeSelf||IfTheseAreActivatedDontWork[1].activeSelf||IfTheseAreActivatedDontWork[2].activeSelf)
		{
		someOnceIsActive = true;
		}
		else
		{
		someOnceIsActive = false;
		}
	}
	}

    if (Input.GetKeyDown(KeyCode.Escape))
    {
		if(SceneManager.GetActiveScene().name=="Menu")
		{
			  if(MenuScreen[0].activeSelf)
			  {
			  QuitPopUp.SetActive(true);
			  }
			  
			  // Only indices 1 to 5 are checked, so MenuScreen needs at least six entries; an open
			  // one hides every screen and reshows the first.
			  for(int i=1;i<6;i++)
			  {
				 if(MenuScreen[i].activeSelf)
				 {
				   for(int j=0;j<MenuScreen.Length;j++)
				   {
					
					MenuScreen[j].SetActive(false);
					
				   }
				   MenuScreen[0].SetActive(true);
				 }
				
			  }
			    
		}
		else if (SceneManager.GetActiveScene().name == "HelpScreen")
		{
       QuitPopUp.SetActive(true);
		}
		else
		{
		  if(!someOnceIsActive)
		  {
		    PauseScreen.SetActive(true);
		    Time.timeScale=0;
		  }
		}
    }
	}
}
