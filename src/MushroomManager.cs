/*
 * Counts hits from player bullets and missiles, and once the count reaches MaxHealth hides the
 * spores and disables its edge collider. It then plays a series of explosions at random blast
 * points, a quarter second apart, and finally swaps to a broken sprite chosen by the object's
 * name.
 */
using UnityEngine;

public class MushroomManager : MonoBehaviour {
	public int count;
	public int MaxHealth;
	public Transform[] PosToBlast;
	public GameObject VFX;
	public AudioClip Aud;
	public GameObject AudioHoldr;
	public int posToShoot;
	public int noOfExplosion;
	public int noOfExplosionToShowBeforeDestroyingShip;
	public float sec;
	public GameObject[]Spores;
	void Start () {
	
	}
	void Update () {
		if (count >= MaxHealth) {
			for(int i=0;i<Spores.Length;i++)
			{
				Spores[i].SetActive(false);
			}
			gameObject.GetComponent<EdgeCollider2D>().enabled=false;
			// After noOfExplosionToShowBeforeDestroyingShip explosions, the broken sprite is set
			// again on every frame.
			if(noOfExplosion<noOfExplosionToShowBeforeDestroyingShip)
			{
					sec+=1*Time.deltaTime;
					if(sec>=0.25f)
					{
						UseVfx(PosToBlast[posToShoot]);
					}
			}
				else
				{
						DoWhenHealthIsZero();
				}
				}
	}
	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.transform.tag == "PlayerBullet" || col.transform.tag=="PlayerMissile") {
			// The projectile is deactivated rather than destroyed.
			col.transform.gameObject.SetActive(false);
			count++;
				}
	}
	void DoWhenHealthIsZero()
	{
		if (transform.name== "Mushroom_1") {
			gameObject.GetComponent<tk2dSprite>().SetSprite("mashroom_break");
		}
		if (transform.name== "Mushroom_2") {
			gameObject.GetComponent<tk2dSprite>().SetSprite("mashroom2_break");
		}
		if (transform.name== "Mushroom_3") {
			gameObject.GetComponent<tk2dSprite>().SetSprite("mashroom3_break");
		}
	}
	void UseVfx(Transform poss)
	{
		GameObject Vfx = Instantiate (VFX,poss.position,VFX.transform.rotation) as GameObject;
		Vfx.transform.parent = poss;
		AudioHoldr.GetComponent<AudioSource> ().PlayOneShot (Aud);
		// The next blast point is picked here, so the first explosion uses posToShoot's inspector
		// value.
		posToShoot = Random.Range (0, PosToBlast.Length);
		noOfExplosion++;
		sec = 0;
	}
}
