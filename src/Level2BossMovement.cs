/*
 * Makes a boss charge once at the player. After ToToAttack seconds it stops its animation, turns
 * fully opaque, fixes the player's current position as its target, moves there and deactivates
 * itself on arrival. OnDisable moves it back to backToPos and clears the timer and flags, and
 * OnEnable restarts the animation at half opacity, so each activation repeats the same charge.
 */
using UnityEngine;

public class Level2BossMovement : MonoBehaviour {

    public GameObject Player;

    public tk2dSpriteAnimator Boss;

    public GameObject PauseScreen;

    public Vector3 PosToMove;

    public float sec;

    public float ToToAttack;

    public float SpeedToAttack;

    public bool OnlyOnce;

    public bool Attack;

    public Transform backToPos;

    public bool Stoped;

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        if (Player != null)
        {
            sec = sec + 1 * Time.deltaTime;

            // The 0.1-second window sets OnlyOnce only on frames inside it. OnlyOnce is cleared in
            // the same frame it is acted on, so the player's position is captured at that moment.
            if(sec > ToToAttack && sec < ToToAttack + 0.1f)
            {
                OnlyOnce = true;
            }

            if(OnlyOnce)
            {
                Boss.Stop();
                Boss.gameObject.GetComponent<tk2dSprite>().color = new Vector4(1, 1, 1, 1);
                Boss.gameObject.GetComponent<tk2dSprite>().SetSprite("boss_level2");
                PosToMove = Player.transform.position;
                OnlyOnce = false;
                Attack = true;
            }

            if (Attack == true)
            {
                // The exact equality check below succeeds because MoveTowards returns the target
                // itself once it is within one step.
                transform.position = Vector3.MoveTowards(transform.position, PosToMove, SpeedToAttack);
            }

            if (transform.position == PosToMove)
            {
                gameObject.SetActive(false);
            }

        }
    }
    private void OnDisable()
    {
        transform.position = backToPos.position;
        OnlyOnce = false;
        sec = 0;
        Attack = false;
    }
    private void OnEnable()
    {
        Boss.Play();
        Boss.gameObject.GetComponent<tk2dSprite>().color = new Vector4(1, 1, 1, .5f);
    }
}
