/*
 * Scrolls a material's texture sideways; while BossIsComming is set, speed falls by 0.1 per second
 * down to zero, otherwise it returns to its Start value.
 */
using UnityEngine;

public class MoveTexture : MonoBehaviour {
	public Material Bg;
	public float Speed;
	public float Direction;
	public bool BossIsComming;
	private float PreviousSpeed;
	void Start () {
		PreviousSpeed = Speed;
	}
	void Update () {
		if (BossIsComming) {
			Speed-=0.1f*Time.deltaTime;
			if(Speed<0)
			{
				Speed=0;
			}
				} else {
			Speed=PreviousSpeed;
				}
		Bg.mainTextureOffset += new Vector2 (Speed * Direction * Time.deltaTime, 0);
	}
}
