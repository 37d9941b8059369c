/*
 * Each time the object is enabled, it plays BlowBubble with the collider off. Once that animation
 * stops, Update switches to IdleBubble and re-enables the collider so the bubble can be hit.
 */
using UnityEngine;

public class ChangeBubbleAnimtion : MonoBehaviour 
{
public GameObject Bubble;
public bool  flag;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	if(flag)
	{
	  if(!Bubble.GetComponent<tk2dSpriteAnimator>().IsPlaying("BlowBubble"))
	  {
	  Bubble.GetComponent<tk2dSpriteAnimator>().Play("IdleBubble");
	  flag = false;
	    Bubble.GetComponent<CircleCollider2D>().enabled = true;
	  }
	
	}
	}
	void OnEnable()
	{
	flag =true;
	Bubble.GetComponent<CircleCollider2D>().enabled=false;
	Bubble.GetComponent<tk2dSpriteAnimator>().Play("BlowBubble");
	Debug.Log(Bubble.GetComponent<tk2dSpriteAnimator>().IsPlaying("BlowBubble"));
	}
}
