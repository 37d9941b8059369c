/*
 * Each frame, gathers every object tagged "Minnion", switches their motion and activation
 * components from the inspector flags and, while shooting is on, fires from one of them at random
 * whenever a timer passes ShootAt.
 */
using UnityEngine;

public class MinionManager : MonoBehaviour {
	public GameObject[] PosToShootFrom;
	public Vector3 Offset;
	public MinionAmoMechanim Shoot;
	public float sec;
	public float ShootAt;
	public int Pos;
	public bool ActivateMinnion;
	public bool ActivateShooting;
	public bool ActivateMotion;
	public GameObject MinionMotion;
	void Start () {
	
	}
	void Update () {
		// Queried again every frame, so minions spawned or removed since the last frame are
		// included.
		PosToShootFrom = GameObject.FindGameObjectsWithTag ("Minnion");

		if (ActivateMotion) {
			MinionMotion.GetComponent <Animation>().enabled=true;
			foreach(GameObject minion in PosToShootFrom)
			{
				minion.GetComponent<MoveWithMinions>().enabled=true;
			}
		}
		if (ActivateMinnion) {
			foreach(GameObject minion in PosToShootFrom)
			{
				minion.GetComponent<ActivateMinions>().Activate=true;
			}
				}
		else
		{
			foreach(GameObject minion in PosToShootFrom)
			{
				minion.GetComponent<ActivateMinions>().Activate=false;
			}
		}
		
		
		if (ActivateShooting) {
			ShootMechanim();
		}


	}
	void ShootMechanim()
	{
		sec += 1 * Time.deltaTime;
		if (sec > ShootAt) {
			// Integer Random.Range excludes its upper bound, so Pos is always a valid index into
			// the array.
			Pos=Random.Range(0,PosToShootFrom.Length);
			Shoot.PointOfGeneration=PosToShootFrom[Pos].transform;
			Shoot.Shoot();
			sec = 0;
		}
	}
}
