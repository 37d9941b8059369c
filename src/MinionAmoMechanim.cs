/*
 * A bullet pool: Shoot takes the first object in BulletsPresent, activates it at PointOfGeneration
 * with a sound, and moves it to BulletsUsed. When fewer than five remain in BulletsPresent, all
 * used bullets are appended back, so the bullets keep cycling in order. Callers set
 * PointOfGeneration before each Shoot.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MinionAmoMechanim : MonoBehaviour {


    public Transform PointOfGeneration;

    public List<GameObject> BulletsPresent = new List<GameObject>();

    List<GameObject> BulletsUsed = new List<GameObject>();

    public AudioSource BulletSoundHolder;

    public AudioClip BulletSound;

    public bool Up;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void RefillBullets()
    {
        for (int i = 0; i < BulletsUsed.Count; i++)
        {

            BulletsPresent.Add(BulletsUsed[i]);

        }

        BulletsUsed.Clear();
    }

    public void Shoot()
    {

        ReadyToShoot(BulletsPresent[0]);

        BulletsUsed.Add(BulletsPresent[0]);

        BulletsPresent.RemoveAt(0);

        // Example: with eight bullets, the fourth shot leaves four in BulletsPresent, so the four
        // used ones are appended behind them and the next shot takes the fifth bullet.
        if (BulletsPresent.Count < 5)
        {
            RefillBullets();
        }

    }

    void ReadyToShoot(GameObject Bullet)
    {
        Bullet.SetActive(true);

        // Bullets named Boss_Amo get the BossBullet animation and are parented to this object's
        // parent.
        if (Bullet.transform.name == "Boss_Amo")
        {

            Bullet.GetComponent<tk2dSpriteAnimator>().Play("BossBullet");

            Bullet.transform.parent = transform.parent;
        }

        BulletSoundHolder.PlayOneShot(BulletSound);

        // In these scenes the bullet also takes the spawn point's rotation and needs a
        // Level2Bullets component. Its FromUp decides whether the bullet travels along or against
        // its up axis.
        if (SceneManager.GetActiveScene().name == "Level2" || SceneManager.GetActiveScene().name == "Level4" || SceneManager.GetActiveScene().name == "Level5" || SceneManager.GetActiveScene().name == "Level3")
        {
            Bullet.transform.parent = transform.parent;

            Bullet.transform.rotation = PointOfGeneration.rotation;

            Bullet.GetComponent<Level2Bullets>().FromUp = Up;
        }

        Bullet.transform.position = PointOfGeneration.position;

        // When the pool object is named MinnionAmo, its bullets are detached to the scene root.
        // This overrides the parenting above, so they don't follow the shooter.
        if (transform.name == "MinnionAmo")
        {
            Bullet.transform.parent = null;
        }
    }
}
