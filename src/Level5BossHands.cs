/*
 * Stretches a LineRenderer between two transforms each frame and sets the hand material's
 * horizontal tiling to the distance plus 0.5, so the texture repeats in proportion to length. For
 * example, points 3.2 apart give a tiling of 3.7.
 */
using UnityEngine;

public class Level5BossHands : MonoBehaviour {

    public LineRenderer Hand;
    public Transform[] Pos;

    public float Dist;
    public int RoundOfDist;
    public int RoundOfDist2;

    public Material HandMat;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        Hand.SetPosition(0 , Pos[0].position);
        Hand.SetPosition(1, Pos[1].position);
        Dist =   Vector3.Distance(Pos[0].position, Pos[1].position);

        RoundOfDist2 = Mathf.FloorToInt(Dist);

        RoundOfDist = Mathf.CeilToInt(Dist);

        HandMat.mainTextureScale = new Vector2(Dist + .5f , 1);
	}
}
