/*
 * Pops a bubble hit by a player shot: the hit plays the BubblePop animation and scores, and Update
 * waits for the animation to end before hiding and resetting the bubble.
 */
using UnityEngine;

public class DestroyMiniBubbles : MonoBehaviour {
	public GameObject Bubble;
    public bool Pop;
	public GameObject ScoreHolder;
    
	// Use this for initialization
	void Start () {
        // ScoreManager is looked up on the object tagged MainCamera.
        ScoreHolder = GameObject.FindGameObjectWithTag("MainCamera");
        Bubble = this.gameObject;
    }
	
	// Update is called once per frame
	void Update () {
		if(Pop)
		{
			Debug.Log(Bubble.GetComponent<tk2dSpriteAnimator>().IsPlaying("BubblePop"));
			if(Bubble.GetComponent<tk2dSpriteAnimator>().IsPlaying("BubblePop") == false)
			{

				// Resets to IdleBubble and re-enables the collider so the bubble is ready if it is
				// activated again.
				Bubble.SetActive(false);
				Bubble.GetComponent<tk2dSpriteAnimator>().Play("IdleBubble");
				Pop = false;
				Bubble.GetComponent<CircleCollider2D>().enabled = true;
			}
		}
	}
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.transform.tag == "PlayerBullet" || col.transform.tag == "PlayerMissile")
        {
            col.transform.gameObject.SetActive(false);
            // The collider is off during the pop, so further shots pass through instead of scoring
            // again.
            Bubble.GetComponent<CircleCollider2D>().enabled = false;
            Pop = true;
            Bubble.GetComponent<tk2dSpriteAnimator>().Play("BubblePop");
            ScoreHolder.GetComponent<ScoreManager>().IncScore();
        }
    }
}
