using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The one shared helper: objects joined as a scene joins them, touches, and frames through the stand-in.
static class Play
{
	// A fresh run in the named scene, with the main camera looking at the origin.
	public static GameObject Scene(string name)
	{
		Engine.Reset(name);
		var camera = Make("Main Camera", 0, 0, null, typeof(Camera));
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 0, -10);
		return camera;
	}

	public static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null, params Type[] components)
	{
		var o = new GameObject(name, components);
		if (parent != null) o.transform.parent = parent.transform;
		o.transform.position = new Vector3(x, y, 0);
		return o;
	}

	public static T Add<T>(string name, float x = 0, float y = 0, GameObject parent = null) where T : Component =>
		Make(name, x, y, parent, typeof(T)).GetComponent<T>();

	// A button: a 3D box that a touch's ray finds.
	public static GameObject Button(string name, float x, float y, GameObject parent = null, float z = 0)
	{
		var o = Make(name, x, y, parent, typeof(BoxCollider), typeof(tk2dSprite));
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	public static AudioSource Sound(string name) => Add<AudioSource>(name);
	public static AudioClip Clip(string name) => new AudioClip { name = name };

	// One frame with a touch in the given phase on the named object (or at a point).
	public static void Touch(string name, TouchPhase phase) => Touch(GameObject.Find(name).transform.position, phase);
	public static void Touch(Vector2 at, TouchPhase phase)
	{
		Input.touches = new[] { new Touch { position = at, phase = phase } };
		Engine.Frame(1 / 30f);
	}

	// A tap: pressed in one frame, released in the next.
	public static void Tap(string name)
	{
		var at = GameObject.Find(name).transform.position;
		Touch(at, TouchPhase.Began);
		Touch(at, TouchPhase.Ended);
	}

	public static void Escape()
	{
		Input.keysDown.Add(KeyCode.Escape);
		Engine.Frame(1 / 30f);
	}

	// Runs the given seconds of frames; no script may have thrown.
	public static void Run(float seconds)
	{
		Engine.Run(seconds);
		Assert.Empty(Engine.Errors);
	}

	public static string Sprite(GameObject o) => o.GetComponent<tk2dSprite>().CurrentSprite.name;
	public static bool Logged(string entry) => Engine.Log.Contains(entry);

	// The player's ship as Level1 joins it: health 3, a gun and a missile launcher for it and each helper ship,
	// the six power-up boxes, a joystick, and the pause and game-over screens.
	public static PlayerManager Ship()
	{
		var ship = Make("Ship", -5, 0, null, typeof(BoxCollider2D), typeof(tk2dSprite), typeof(HealthClass), typeof(PlayerManager));
		var p = ship.GetComponent<PlayerManager>();
		p.PlayerPlane = ship;
		p.PlayerHealth = ship.GetComponent<HealthClass>();
		p.PlayerHealth.TotalHealth = 3;
		p.Health = Add<tk2dTextMesh>("HealthText");
		p.PauseScreen = Make("PauseScreen");
		p.GameOverScreen = Make("GameOverScreen");
		p.PauseScreen.SetActive(false);
		p.GameOverScreen.SetActive(false);
		p.ShieldHolder = Make("ShieldBubble", -5, 0, ship);
		GameObject[] Flame(string name) => new[] { Make(name, -5, 0, ship) };
		(p.UpFlames, p.NormalFlames, p.DownFlames) = (Flame("UpFlame"), Flame("NormalFlame"), Flame("DownFlame"));
		p.PowerUpHolder = new[] { "Speed", "Missile", "Laser", "Double", "Shield", "Triple" }.Select((n, i) =>
		{
			var box = Button(n, i - 3, -4);
			Add<tk2dTextMesh>(n + "Text", i - 3, -4, box);
			box.GetComponent<tk2dSprite>().SetSprite("white_box");
			return box;
		}).ToArray();
		p.Helper = new[] { 1, -1 }.Select(y => Add<HelperShip>("Helper", -6, y)).Select(h =>
		{
			(h.Player, h.Offset) = (ship.transform, new Vector3(-1, h.transform.position.y, 0));
			return h.gameObject;
		}).ToArray();
		(p.FireShot, p.FireMissile) = (Gun(ship, "PlayerBullet"), Gun(ship, "PlayerMissile"));
		(p.FireShot_Helper_1, p.FireShot_Helper_2) = (Gun(p.Helper[0], "PlayerBullet"), Gun(p.Helper[1], "PlayerBullet"));
		(p.FireMissile_Helper_1, p.FireMissile_Helper_2) = (Gun(p.Helper[0], "PlayerMissile"), Gun(p.Helper[1], "PlayerMissile"));
		p.PlayerDieSoundHodler = p.PowerUpSoundHodler = Sound("ShipSounds");
		(p.PlayerDieSound, p.PowerUpSound) = (Clip("ShipHit"), Clip("PowerUp"));
		p.PlayerDiedEffect = Engine.Prefab(Make("ShipExplosion"));
		p.ObjUWantToHideWhenGameOver = new[] { Button("Fire", 6, -4) };
		p.PlayerSpeedIncrease = Add<ETCJoystick>("Joystick");
		p.PlayerSpeedIncrease.Target = ship.transform;
		p.PlayerSpeedIncrease.axisX.speed = p.PlayerSpeedIncrease.axisY.speed = 2;
		(p.EnhancedSpeed, p.TimeToCloseShild) = (4, 5);
		return p;
	}

	// Six shots of the given tag at the object's place, each flying right at 10 a second.
	static BulletMechanim Gun(GameObject at, string tag)
	{
		var gun = Add<BulletMechanim>(tag + "Gun", 0, 0, at);
		(gun.PointOfGeneration, gun.BulletSoundHolder, gun.BulletSound) = (at.transform, Sound(tag + "Sound"), Clip(tag));
		for (int i = 0; i < 6; i++)
		{
			var shot = Make(tag, 0, 0, null, typeof(BoxCollider2D), typeof(tk2dSprite), typeof(LaiserIsSelected));
			shot.tag = tag;
			shot.GetComponent<BoxCollider2D>().isTrigger = true;
			var fly = shot.AddComponent<MovementScript>();
			(fly.Speed, fly.Direction, fly.enabled) = (10, 1, tag != "PlayerMissile");
			var missile = shot.AddComponent<MissileMove>();
			(missile.Speed, missile.enabled) = (-10, !fly.enabled);
			Make("Flame", 0, 0, shot);
			shot.SetActive(false);
			gun.BulletsPresent.Add(shot);
		}
		return gun;
	}
}
