/*
 * Handles player bullets or missiles hitting a bubble; each projectile is deactivated on contact.
 * A FirstBubble plays its break animation, then activates MinniBubbles at the matching PosToPopUp
 * positions and hides its parent. Any other bubble plays its pop animation and sound, then hides
 * its parent and resets to idle. Both add score through the ScoreManager on the main camera. Other
 * bubbles also reverse their parent's BubbleMovemnt direction on environment tags.
 */
using UnityEngine;

public class BubbleManager : MonoBehaviour {

public GameObject Bubble;
Transform PosAtstart;
bool BubblePoped;
public GameObject[] MinniBubbles;
public Transform[] PosToPopUp;
public GameObject ScoreHolder;
public bool Pop;
public AudioClip Aud;
public AudioSource AudioHoldr;
	// Use this for initialization
	void Start () 
	{
		PosAtstart = transform;
		ScoreHolder = GameObject.FindGameObjectWithTag("MainCamera");
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(BubblePoped)
		{
		  if(!Bubble.GetComponent<tk2dSpriteAnimator>().IsPlaying("BubbleBreak"))
		  {
		  for (int i = 0; i < MinniBubbles.Length;i++)
		  {
		   MinniBubbles[i].SetActive(true);
		   // MinniBubbles and PosToPopUp are paired by index, so PosToPopUp needs at least as many
		   // entries as MinniBubbles.
		   MinniBubbles[i].transform.localPosition = PosToPopUp[i].localPosition;
		   }
		    Bubble.transform.parent.gameObject.SetActive(false);
		  }
		}
	   if(Pop)
		{
		  if(!Bubble.GetComponent<tk2dSpriteAnimator>().IsPlaying("BubblePop"))
		  {
		
		    Bubble.transform.parent.gameObject.SetActive(false);
		    Bubble.GetComponent<tk2dSpriteAnimator>().Play("IdleBubble");
		    Pop = false;
		    // The collider was switched off on the hit to stop repeat triggers during the
		    // animation; re-enabling it lets the bubble be hit after its parent is reactivated.
		    Bubble.GetComponent<CircleCollider2D>().enabled = true;
		  }
		}
	}
	
	void OnTriggerEnter2D(Collider2D col)
	{
		if(transform.tag=="FirstBubble")
		{
		  if(col.transform.tag=="PlayerBullet"||col.transform.tag=="PlayerMissile")
		 {
		 
		  BubblePoped = true;
		  col.transform.gameObject.SetActive(false);
		  Bubble.GetComponent<tk2dSpriteAnimator>().Play("BubbleBreak");
		  Bubble.GetComponent<CircleCollider2D>().enabled = false;
		  ScoreHolder.GetComponent<ScoreManager>().IncScore();
		 }
		
		}
		else
		{
		   if(col.transform.tag=="PlayerBullet"||col.transform.tag=="PlayerMissile")
		   {
		  
		   col.transform.gameObject.SetActive(false);

			 Bubble.GetComponent<CircleCollider2D>().enabled = false;
		     Pop =true;
		    Bubble.GetComponent<tk2dSpriteAnimator>().Play("BubblePop");
			ScoreHolder.GetComponent<ScoreManager>().IncScore();
			AudioHoldr.PlayOneShot(Aud);
		   
		    
		  
		   }
		   if(col.transform.tag=="BubbleEnv"||col.transform.tag=="Env")
		   {
		    if(transform.tag!="FirstBubble")
		    {
		     gameObject.transform.parent.gameObject.GetComponent<BubbleMovemnt>().GoUpOrDown =!gameObject.transform.parent.gameObject.GetComponent<BubbleMovemnt>().GoUpOrDown;
		    }
		   }		
		}
		
	}
	
	/// <summary>
	/// Reactivation clears the break state, re-enables the collider and hides the mini bubbles. The
	/// unbraced if covers only the next line, so only FirstBubble bubbles are put back to idle
	/// here.
	/// </summary>
	void OnEnable()
	{
		if(transform.tag =="FirstBubble")
		Bubble.GetComponent<tk2dSpriteAnimator>().Play("IdleBubble");
		BubblePoped = false;
		Bubble.GetComponent<CircleCollider2D>().enabled = true;
		
		for (int i = 0; i < MinniBubbles.Length;i++)
		{
		
		MinniBubbles[i].SetActive(false);
		}
	}
}
