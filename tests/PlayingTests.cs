using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PlayingTests
{
	PlayerManager p;
	ScoreManager s;
	GameObject lc;

	// A level as the scenes join it: camera with score, clicks and back button; the ship; pause, game-over and level-complete screens.
	void Build()
	{
		var cam = Play.Make("Main Camera", 0, 0, null, typeof(Camera), typeof(ScoreManager), typeof(ClickableObjects), typeof(BackButtonFunctionality));
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 0, -10);
		s = cam.GetComponent<ScoreManager>();
		s.ScoreText = Play.Add<tk2dTextMesh>("ScoreText");
		s.PlayerName = "Ace";
		p = Play.Ship();
		p.Score = s;
		var c = cam.GetComponent<ClickableObjects>();
		c.PlayerManagerClass = p;
		c.Score = s;
		c.PauseScreen = p.PauseScreen;
		c.PowerSelectHolder = Play.Sound("Select");
		c.PowerClick_Sound = Play.Clip("PowerClick");
		c.ClickSound = Play.Sound("Click").gameObject;
		c.Click_Sound = Play.Clip("Click");
		c.ObjToHideOnPauseScreenActive = new[] { p.ObjUWantToHideWhenGameOver[0], Play.Button("Pause", 6, 4) };
		Play.Button("Resume", 0, 0, p.PauseScreen);
		Play.Button("Retry", -2, 0, p.GameOverScreen);
		Play.Button("Home", 2, 0, p.GameOverScreen);
		lc = Play.Make("LevelComplete");
		Play.Button("NextLevel", 0, 2, lc);
		lc.SetActive(false);
		var back = cam.GetComponent<BackButtonFunctionality>();
		back.PauseScreen = p.PauseScreen;
		back.IfTheseAreActivatedDontWork = new[] { p.GameOverScreen, lc, p.PauseScreen };
	}

	void Level(string name)
	{
		Engine.Reset(name);
		Build();
	}

	// A trigger of the given tag on the ship.
	static GameObject Foe(string tag)
	{
		var e = Play.Make(tag, -5, 0, null, typeof(BoxCollider2D));
		e.tag = tag;
		e.GetComponent<BoxCollider2D>().isTrigger = true;
		return e;
	}

	static void PickUp(int n)
	{
		for (; n > 0; n--) { Foe("PowerUp"); Play.Run(0.1f); }
	}

	static string Text(string box) => GameObject.Find(box + "Text").GetComponent<tk2dTextMesh>().text;
	static string[] Boxes(PlayerManager p) => p.PowerUpHolder.Select(Play.Sprite).ToArray();

	ToGeneratePowerUp Wave(int kills)
	{
		var g = Play.Add<ToGeneratePowerUp>("Wave");
		g.KillsToGenerate = kills;
		g.PowerUp = Engine.Prefab(Foe("PowerUp"));
		return g;
	}

	GameObject Enemy(ToGeneratePowerUp g, float x)
	{
		var e = Play.Make("Enemy", x, 0, g.gameObject, typeof(BoxCollider2D), typeof(DestroyByPlayerBullet));
		e.tag = "Enemy_1";
		var k = e.GetComponent<DestroyByPlayerBullet>();
		k.ExplosionEffect = Engine.Prefab(Play.Make("Explosion", 0, 0, null, typeof(SelfDestruct)));
		k.ExplosionEffect.GetComponent<SelfDestruct>().time = 0.5f;
		k.PowerUpSoundHodler = Play.Sound("Boom");
		k.PlayerDieSound = Play.Clip("Boom");
		k.Score = s;
		k.PowerCount = g;
		return e;
	}

	[Theory, InlineData("Level1", 4f), InlineData("Level2", 2.4f)]
	public void P1_JoystickFliesTheShipWithinItsLimits(string level, float top)
	{
		Level(level);
		var j = p.PlayerSpeedIncrease;
		j.OnMoveUp = p.GoUp; j.OnMoveDown = p.GoDown; j.OnMoveLevel = p.GoStraight;
		var l = Play.Add<PlayerShipLimiter>("Limiter");
		l.Player = p.transform; l.PointX_P = Play.Make("PX", 6).transform; l.PointX_N = Play.Make("NX", -6).transform;
		l.Offset = 0.5f; l.MinH = -4; l.MaxH = 4;
		var t = p.transform;
		j.Push = Vector3.up;
		Play.Run(0.5f);
		Assert.Equal(1, t.position.y, 3);
		Assert.Equal("PlaneGoUp", Play.Sprite(p.gameObject));
		Assert.True(p.UpFlames[0].activeSelf && !p.NormalFlames[0].activeSelf && !p.DownFlames[0].activeSelf);
		Play.Run(5);
		Assert.Equal(top, t.position.y, 3);
		j.Push = new Vector2(-1, -1);
		Play.Run(10);
		Assert.Equal("PlaneGoDown", Play.Sprite(p.gameObject));
		Assert.True(p.DownFlames[0].activeSelf && !p.UpFlames[0].activeSelf);
		Assert.True(t.position == new Vector3(-6.5f, -top, 0));
		j.Push = Vector3.right;
		Play.Run(10);
		Assert.Equal("PlaneSide", Play.Sprite(p.gameObject));
		Assert.True(p.NormalFlames[0].activeSelf && !p.DownFlames[0].activeSelf);
		Assert.True(t.position == new Vector3(6.5f, -top, 0));
	}

	[Fact]
	public void P2_FireShootsBulletsMissilesLasersAndHelperShots()
	{
		Level("Level1");
		PlayerPrefs.SetInt("ActivateMissile", 1);
		PlayerPrefs.SetInt("ActivateTripple", 1);
		var env = Play.Make("Ground", 0, -3, null, typeof(BoxCollider2D));
		env.tag = "Env";
		env.GetComponent<BoxCollider2D>().size = new Vector2(40, 1);
		Play.Run(0.1f);
		GameObject b = p.FireShot.BulletsPresent[0], m = p.FireMissile.BulletsPresent[0], h = p.FireShot_Helper_2.BulletsPresent[0];
		Play.Tap("Fire");
		Play.Run(0.1f);
		Assert.True(Play.Logged("sound PlayerBullet") && Play.Logged("sound PlayerMissile"));
		Assert.Equal("bullet", Play.Sprite(b));
		Assert.True(p.Helper.All(x => x.activeSelf) && h.activeSelf);
		Assert.True(p.Helper[1].transform.position == new Vector3(-6, -1, 0));
		Play.Run(0.5f);
		Assert.True(b.transform.position.x > 0 && h.transform.position.x > 0);
		var y = m.transform.position.y;
		var x = m.transform.position.x;
		Play.Run(0.3f);
		Assert.Equal(y, m.transform.position.y);
		Assert.True(y > -2.5f && y < -1.5f && m.transform.position.x > x + 2);
		PlayerPrefs.SetInt("ActivateLaiser", 1);
		b = p.FireShot.BulletsPresent[0];
		Play.Tap("Fire");
		Play.Run(0.1f);
		Assert.Equal("laser", Play.Sprite(b));
	}

	[Fact]
	public void P3_ShotsKillForScoreExplodeAndDropPowerUps()
	{
		Level("Level1");
		var g = Wave(2);
		var a = Enemy(g, 0);
		var e = Enemy(g, 3);
		var em = Play.Make("EnemyMissile", 5, 0, null, typeof(BoxCollider2D), typeof(DestroyMissile));
		var dm = em.GetComponent<DestroyMissile>();
		dm.BulletHitSoundHolder = Play.Sound("Hit");
		dm.BulletHitSound = Play.Clip("Hit");
		dm.VFX = Engine.Prefab(Play.Make("Spark"));
		Play.Run(0.1f);
		var b = p.FireShot.BulletsPresent[0];
		Play.Tap("Fire");
		Play.Run(0.5f);
		var boom = GameObject.Find("Explosion");
		Assert.True(!a.activeSelf && !b.activeSelf && boom != null && Play.Logged("sound Boom"));
		Assert.Equal("1", s.ScoreText.text);
		Assert.Null(GameObject.Find("PowerUp"));
		Play.Tap("Fire");
		Play.Run(0.8f);
		Assert.True(boom == null && !e.activeSelf);
		Assert.Equal("2", s.ScoreText.text);
		Assert.Equal(3, GameObject.Find("PowerUp").transform.position.x);
		Play.Tap("Fire");
		Play.Run(1);
		Assert.True(!em.activeSelf && Play.Logged("sound Hit") && GameObject.Find("Spark") != null);
		Assert.Equal("3", s.ScoreText.text);
		Assert.Equal(3, PlayerPrefs.GetInt("CurrentScore"));
	}

	[Fact]
	public void P4_PowerUpsLightTheNextBoxAndTappingTheLitMatchingBoxStartsIt()
	{
		Level("Level1");
		Play.Run(0.1f);
		PickUp(7);
		Assert.Equal(new[] { "blue_box", "white_box", "white_box", "white_box", "white_box", "white_box" }, Boxes(p));
		Play.Tap("Triple");
		Play.Tap("Missile");
		Assert.False(p.ActivateTripple || p.ActivateMissile);
		Assert.Equal("MISSILE", Text("Missile"));
		Play.Tap("Speed");
		Assert.True(Play.Logged("sound PowerUp") && Play.Logged("sound PowerClick"));
		Assert.Equal(4, p.PlayerSpeedIncrease.axisY.speed);
		Assert.Equal("", Text("Speed"));
		Assert.Equal(1, PlayerPrefs.GetInt("ActivateSpeed"));
		PickUp(6);
		Assert.Equal("blue_box", Play.Sprite(GameObject.Find("Triple")));
		Play.Tap("Triple");
		Assert.True(p.ActivateDouble && p.Helper.All(x => x.activeSelf));
		Assert.Equal("", Text("Double") + Text("Triple"));
		Assert.Equal(1, PlayerPrefs.GetInt("ActivateDouble"));
	}

	[Fact]
	public void P4_ShieldProtectsUntilItClosesThenTheLastHealthEndsTheGameAtOnce()
	{
		Level("Level1");
		p.PlayerHealth.TotalHealth = 1;
		Play.Run(0.1f);
		PickUp(5);
		Play.Tap("Shield");
		Assert.True(p.ShieldHolder.activeSelf);
		var e = Foe("Enemy_Bullet");
		Play.Run(1);
		Assert.Equal("1", p.Health.text);
		Assert.True(p.GetComponent<BoxCollider2D>().enabled && p.ShieldHolder.activeSelf);
		e.SetActive(false);
		Play.Run(4.5f);
		Assert.False(p.ShieldHolder.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("ActivateShield"));
		Play.Tap("Shield");
		Assert.False(p.ShieldHolder.activeSelf);
		e.SetActive(true);
		var ship = p;
		Engine.Frame(1 / 30f);
		Assert.Equal("0", ship.Health.text);
		Assert.True(ship == null && ship.GameOverScreen.activeSelf);
		Assert.Equal(0.2f, Time.timeScale);
	}

	[Theory, InlineData("Retry", "Level1"), InlineData("Home", "Menu")]
	public void P5_HitsCostHealthAndBlinkThenGameOverAndLeave(string button, string scene)
	{
		Level("Level1");
		PlayerPrefs.SetInt("ActivateMissile", 1);
		p.VibrationIsActive = true;
		Play.Run(0.1f);
		PickUp(1);
		s.Score = 7;
		var e = Foe("Enemy_1");
		Play.Run(0.1f);
		Assert.Equal("2", p.Health.text);
		Assert.True(Play.Logged("vibrate") && Play.Logged("sound ShipHit"));
		Assert.False(p.GetComponent<BoxCollider2D>().enabled);
		Assert.True(!p.ActivateMissile && Text("Missile") == "MISSILE" && Boxes(p).All(x => x == "white_box"));
		Assert.Equal(0, PlayerPrefs.GetInt("ActivateMissile"));
		e.SetActive(false);
		Play.Run(2);
		Assert.True(p.GetComponent<BoxCollider2D>().enabled);
		p.gameObject.SendMessage("OnParticleCollision");
		Assert.False(p.GameOverScreen.activeSelf);
		p.gameObject.SendMessage("OnParticleCollision");
		Play.Run(0.1f);
		Assert.True(p == null && p.GameOverScreen.activeSelf && GameObject.Find("ShipExplosion") != null);
		Assert.False(p.ObjUWantToHideWhenGameOver[0].activeSelf);
		Assert.Equal(0.2f, Time.timeScale);
		string loaded = null;
		Engine.AddScene(scene, () => loaded = scene);
		Play.Tap(button);
		Assert.Equal(scene, loaded);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(7, PlayerPrefs.GetInt("0HScore"));
		Assert.Equal("Ace", PlayerPrefs.GetString("0HScoreName"));
	}

	[Fact]
	public void P6_PauseStopsTimeResumeGoesOnEscapeOnlyWithNoScreenUp()
	{
		Level("Level1");
		Play.Run(0.1f);
		var fire = p.ObjUWantToHideWhenGameOver[0];
		foreach (var screen in new[] { p.GameOverScreen, lc })
		{
			screen.SetActive(true);
			Play.Escape();
			Assert.False(p.PauseScreen.activeSelf);
			screen.SetActive(false);
		}
		Play.Tap("Pause");
		Assert.True(p.PauseScreen.activeSelf && !fire.activeSelf && Play.Logged("sound Click"));
		Assert.Equal(0, Time.timeScale);
		p.PlayerSpeedIncrease.Push = Vector3.up;
		Play.Run(1);
		Assert.Equal(0, p.transform.position.y);
		Play.Tap("Resume");
		Assert.True(!p.PauseScreen.activeSelf && fire.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Play.Escape();
		Assert.True(p.PauseScreen.activeSelf);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void P7_NextLevelKeepsScoreAndStartedPowerUps()
	{
		Level("Level1");
		Enemy(Wave(9), 0);
		Play.Run(0.1f);
		Play.Tap("Fire");
		Play.Run(0.5f);
		PickUp(2);
		Play.Tap("Missile");
		for (int i = 2; i <= 5; i++)
		{
			Engine.AddScene("Level" + i, Build);
			lc.SetActive(true);
			Play.Tap("NextLevel");
			Play.Run(0.1f);
			Assert.Equal("Level" + i, SceneManager.GetActiveScene().name);
			Assert.Equal("1", s.ScoreText.text);
			Assert.True(p.ActivateMissile && Text("Missile") == "");
		}
	}
}
