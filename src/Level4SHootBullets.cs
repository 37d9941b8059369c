/*
 * Fires a MinionAmoMechanim volley from every transform in PosToShootFrom every ToShootAt seconds
 * unless StopMissileShooting is set. It also calls Refresh on a HitByPlayerMissile each time the
 * component is enabled.
 */
using UnityEngine;

public class Level4SHootBullets : MonoBehaviour {

    public MinionAmoMechanim Shoot;

    float sec;

    public float ToShootAt;

    public Transform[] PosToShootFrom;

    public bool fromUp;

    public bool StopMissileShooting;

    public HitByPlayerMissile refresh;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        if(PosToShootFrom != null)
        {

            if (StopMissileShooting == false)
            {

                // The timer pauses while StopMissileShooting is set and resumes where it stopped,
                // because sec isn't cleared.
                sec = sec + 1 * Time.deltaTime;

                if (sec > ToShootAt)
                {

                    for (int i = 0; i < PosToShootFrom.Length; i++)
                    {

                        // Every shot goes through the same MinionAmoMechanim, so PointOfGeneration
                        // is set right before each one.
                        Shoot.PointOfGeneration = PosToShootFrom[i];

                        Shoot.Shoot();

                    }

                    sec = 0;

                }

            }

        }

	}
    
    void OnEnable(){

        Refresh();

    }

    public void Refresh(){

        if(PosToShootFrom != null || PosToShootFrom.Length > 0){

            refresh.Refresh();

        }

    }
}
