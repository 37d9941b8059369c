/*
 * Clamps the Player's local position each frame to an x range taken from two marker transforms at
 * start and widened by Offset, and a y range of MinH to MaxH, fixed at ±2.4 in the scene Level2.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public partial class PlayerShipLimiter : MonoBehaviour
{
    public Transform Player;
    public Transform PointX_P;
    public Transform PointX_N;
    public float MaxL;
    public float MinL;
    public float Offset;
    public float MinH;
    public float MaxH;

    public virtual void Start()
    {
        MaxL = PointX_P.localPosition.x;
        MinL = PointX_N.localPosition.x;
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Level2")
        {
            DoWhenInLevel2();
        }
    }

    public virtual void Update()
    {
        if (Player != null)
        {
            Vector3 position = Player.localPosition;
            // With MinL -5, MaxL 5 and Offset 0.5, x stays within -5.5 to 5.5.
            position.x = Mathf.Clamp(Player.localPosition.x, MinL - Offset, MaxL + Offset);
            Player.localPosition = position;
            // Reads the position back after the x clamp, so the y clamp keeps the clamped x.
            position = Player.localPosition;
            position.y = Mathf.Clamp(Player.localPosition.y, MinH, MaxH);
            Player.localPosition = position;
        }
    }

    public virtual void DoWhenInLevel2()
    {
        MaxH = 2.4f;
        MinH = -2.4f;
    }

    public virtual void Main()
    {
    }
}
