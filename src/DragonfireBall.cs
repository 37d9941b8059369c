/*
 * Holds a fireball in place while its FireBall animation plays, then enables its Level2Bullets
 * motion and detaches it from its parent.
 */
using UnityEngine;

public class DragonfireBall : MonoBehaviour {
    public tk2dSpriteAnimator FireBall;
    public Level2Bullets Speed;
    void Start () {
	
	}
    private void OnEnable()
    {
        FireBall.Play("FireBall");
    }
    void Update () {
        if(FireBall.IsPlaying("FireBall") == false)
        {
            Speed.enabled = true;
            // Detaching lets the shot move on its own instead of following the parent.
            this.transform.parent = null;
        }
        else
        {
            Speed.enabled = false;
        }
	}


}
