using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Xunit.Assert;

public class LevelTests
{
	static readonly Type B = typeof(BoxCollider2D), An = typeof(tk2dSpriteAnimator), Sp = typeof(tk2dSprite), HC = typeof(HealthClass), Ci = typeof(CircleCollider2D), Am = typeof(Animation), L2 = typeof(Level2Bullets);
	static GameObject M(string n, float x = 0, float y = 0, GameObject p = null, params Type[] t) => Play.Make(n, x, y, p, t);
	static Transform X(float x, float y, GameObject p = null) => M("Pt", x, y, p).transform;
	static T C<T>(GameObject o) => o.GetComponent<T>();
	static GameObject Off(GameObject o) { o.SetActive(false); return o; }
	static GameObject Fx(string n) => Engine.Prefab(M(n));
	static bool On(params GameObject[] o) => o.All(g => g.activeSelf);
	static bool Done => GameObject.Find("LevelComplete") != null;
	static Vector3 P(GameObject o) => o.transform.position;
	static void R(float s) => Play.Run(s);
	static void T(bool b) => True(b);
	static void F(bool b) => False(b);
	static bool L(string s) => Play.Logged("sound " + s);
	static ScoreManager Score(GameObject cam) { var s = cam.AddComponent<ScoreManager>(); s.ScoreText = Play.Add<tk2dTextMesh>("Score"); return s; }

	// A player's shot on t for a frame: whether t used it up.
	static bool Hit(GameObject t, string tag = "PlayerBullet")
	{
		var b = M(tag, P(t).x, P(t).y, null, B); b.tag = tag; C<BoxCollider2D>(b).isTrigger = true; Engine.Frame(1 / 30f);
		return !b.activeSelf;
	}

	static Level1AiManager Ai(float sec, GameObject boss = null, GameObject lv = null, float bossAt = 1e9f)
	{
		var a = Play.Add<Level1AiManager>("Ai");
		a.sec = sec; a.TimeToactiveBoss = bossAt; a.Boss = boss; a.ActivateLevel2Boss = lv;
		a.TimeToactiveEnemy = new float[0]; a.BgSound = new[] { M("Music"), Off(M("Music2")) };
		return a;
	}

	static BossEnding End(GameObject boss)
	{
		var e = Play.Add<BossEnding>("End");
		e.VFX = Fx("Blast"); e.pos.Add(boss.transform); e.noOfExplosionToShowBeforeDestroyingShip = 2; e.Boss = boss;
		e.Aud = Play.Clip("Blast"); e.AudioHoldr = Play.Sound("EndS").gameObject; e.LevelCompleteScreeen = Off(M("LevelComplete"));
		return e;
	}

	static MinionAmoMechanim Gun(string n, string shot, GameObject p = null, params Type[] t)
	{
		var g = Play.Add<MinionAmoMechanim>(n, 0, 0, p);
		g.BulletSoundHolder = Play.Sound(n); g.BulletSound = Play.Clip(n); g.BulletsPresent.Add(Off(M(shot, 0, 0, null, t)));
		return g;
	}

	static BubbleManager Bubble(string tag, float x)
	{
		var h = M("Hold", x, 0, null, typeof(BubbleMovemnt), typeof(ActivateBubble));
		var b = Off(M("Bubble", x, 0, h, Ci, An, typeof(BubbleManager), typeof(ChangeBubbleAnimtion)));
		b.tag = tag;
		var a = C<tk2dSpriteAnimator>(b); a.Clips["BlowBubble"] = 0.5f; a.Clips["BubbleBreak"] = a.Clips["BubblePop"] = 0.3f;
		C<ActivateBubble>(h).bubble = C<ChangeBubbleAnimtion>(b).Bubble = b;
		C<BubbleMovemnt>(h).speed = 2; C<BubbleMovemnt>(h).GoUpOrDown = true;
		var m = C<BubbleManager>(b); m.Bubble = b; m.MinniBubbles = new GameObject[0]; m.AudioHoldr = Play.Sound("BubbleS"); m.Aud = Play.Clip("Pop");
		return m;
	}

	[Fact]
	public void L1_Waves()
	{
		Play.Scene("Level1");
		var gen = Play.Add<Enemy1Generator>("Gen"); gen.PointOfGeneration = X(8, 2); gen.TimeToGenerateEnemy = 10; gen.sec = 8;
		var ai = Ai(0); ai.TimeToactiveEnemy = new[] { 1f }; ai.ActivateOnce = new[] { false }; ai.enemyGenerator = new[] { gen.gameObject };
		var m = Play.Add<Level1EnemyMover>("Enemy_1"); var e = Off(m.gameObject); gen.EnemyPresent.Add(e);
		m.Player = M("Ship", -5, 0); m.PauseScreen = Off(M("Pause")); m.Dir = -1; m.SpeedToMoveStraight = 1; m.SpeedToMoveTowardPlayer = 0.1f;
		R(0.9f); F(gen.Activate);
		R(2); T(gen.Activate); F(On(e));
		R(0.4f); T(On(e)); Equal(2, P(e).y); T(P(e).x < 8);
		R(4); Equal(2, P(e).y); T(P(e).x < 4);
		R(1.5f); T(P(e).y < 1.8f);
	}

	[Fact]
	public void L1_ObstaclesFlyEnemy2FollowsTheShipsHeightAndListedEnemiesComeBack()
	{
		Play.Scene("Level1");
		var gen = Play.Add<Enemy1Generator>("Gen"); gen.TimeToGenerateEnemy = 1e9f; var back = Play.Add<CheckIfAllEnemiesAreDeadOrPassOut>("Back");
		back.ActivateEnemy = gen; back.Enemies = new[] { Off(M("Dead")) };
		var env = Play.Add<EnvGenerator>("Env"); env.TimeTogenerateAsteroids = 1; env.PointOfGeneration = X(9, -3);
		var rock = Off(M("Rock", 0, 0, null, typeof(MovementScript))); var mv = C<MovementScript>(rock); mv.Speed = 1; mv.Direction = -1;
		env.AsteroidsPresent.Add(rock);
		var e2 = M("Enemy_2", 5, 2, null, typeof(PlayerAndEnemyHeight)); M("Look", 5, 2, e2, Am);
		var ph = C<PlayerAndEnemyHeight>(e2); ph.Player = M("Ship", -5, 0); ph.Speed = 2; ph.Dir = -1;
		R(2); T(On(rock) && P(rock).x < 9 && P(rock).x > 8); T(System.Math.Abs(P(e2).y) < 0.1f && P(e2).x < 4);
		gen.Activate = true; R(24.9f); F(On(back.Enemies));
		R(0.2f); T(On(back.Enemies));
	}

	[Fact]
	public void L2_Level1Boss()
	{
		var score = Score(Play.Scene("Level1"));
		var gens = M("Gens", 0, 0, null, typeof(EnvGenerator), typeof(GenerateGrass));
		foreach (var g in gens.GetComponents<AsteroidsGenerator>()) g.TimeTogenerateAsteroids = 1e9f;
		var bg = Play.Add<MoveTexture>("Bg"); bg.Bg = new Material(); bg.Speed = 1;
		var boss = M("Boss", 5, 0, null, Am, B, HC, typeof(MovementScript), typeof(BossManager), typeof(MinionManager), typeof(ComingBoss));
		var an = C<Animation>(boss); an.Clips["BossEnters"] = 1; an.Play("BossEnters");
		var cb = C<ComingBoss>(boss); cb.move = C<MovementScript>(boss); cb.moveText = new[] { bg, bg }; cb.AndroidGenreator = gens; cb.Trees = new[] { gens };
		var mm = C<MinionManager>(boss); mm.MinionMotion = boss; mm.ShootAt = 0.5f; mm.Shoot = Gun("MinnionAmo", "Shot");
		var mi = M("Minion", 5, 1, boss, B, HC, typeof(ActivateMinions), typeof(MoveWithMinions), typeof(MinionHealthManger)); mi.tag = "Minnion";
		var spot = X(3, 2); var am = C<ActivateMinions>(mi);
		am.Target = C<MoveWithMinions>(mi).MinionShadow = spot; am.TimeToReach = 0.1f; C<MoveWithMinions>(mi).enabled = false;
		var mh = C<MinionHealthManger>(mi); mh.HEalth = C<HealthClass>(mi); mh.HEalth.TotalHealth = 1; mh.Ready = mm; mh.Score = score;
		mh.HitSoundSource = Play.Sound("MinionHit"); mh.DieEffect = mh.ExplosionEffect = Fx("Boom");
		var bm = C<BossManager>(boss); bm.ManageMinnion = mm; bm.PosToShootFrom = boss.transform; bm.ShootAt = 0.5f; bm.Score = score; bm.End = End(boss);
		bm.Shoot = Gun("BossGun", "BossShot", boss);
		bm.HitSoundSource = Play.Sound("BossHit"); bm.HitEffect = Fx("Spark"); bm.Health = C<HealthClass>(boss); bm.Health.TotalHealth = 2;
		var shot = bm.Shoot.BulletsPresent[0]; bm.bullets = new[] { shot };
		var music = Ai(0, Off(boss), null, 1).BgSound;
		R(1.5f); T(On(boss, music[1])); F(On(music[0])); T(bg.Speed < 1);
		F(C<EnvGenerator>(gens).enabled || C<GenerateGrass>(gens).enabled);
		Hit(boss); Equal(2, bm.Health.TotalHealth); // no harm while a minion lives
		R(10.5f); Equal(spot.position, P(mi)); T(L("MinnionAmo") && L("BossGun") && On(shot));
		T(Hit(mi)); R(0.1f); F(On(mi));
		Hit(boss); Hit(boss); F(On(shot));
		R(1); T(Done && boss == null && L("Blast")); Equal("3", score.ScoreText.text);
	}

	[Fact]
	public void L3_Level2()
	{
		Play.Scene("Level2");
		var d = M("Dragon", 4, 3, null, Sp, typeof(ChangeAnimationOfDragon));
		var dr = C<ChangeAnimationOfDragon>(d); dr.Dragon = C<tk2dSprite>(d); dr.timeToShoot = 1; dr.timeToClose = 2;
		var fire = M("Fire", 4, 3, d, An, typeof(DragonfireBall), L2);
		var df = C<DragonfireBall>(fire); df.FireBall = C<tk2dSpriteAnimator>(fire); df.FireBall.Clips["FireBall"] = 0.5f;
		df.Speed = C<Level2Bullets>(fire); df.Speed.Speed = 2; df.Speed.FromUp = true;
		var lv = M("Boss", 5, 0, null, B, HC, typeof(BossShoot), typeof(Level2BossManager));
		var f = M("Face", 6, 1, lv, Sp, An, typeof(Level2BossMovement)); f.tag = "EnemyLevel2";
		var fm = C<Level2BossMovement>(f); fm.Player = M("Ship", -5, 0); fm.Boss = C<tk2dSpriteAnimator>(f);
		fm.backToPos = X(6, 1); fm.ToToAttack = 1; fm.SpeedToAttack = 0.2f;
		var bm = C<Level2BossManager>(lv); bm.Health = C<HealthClass>(lv); bm.Health.TotalHealth = 1; bm.ShootHead = C<BossShoot>(lv); bm.TimeToGenerate = 0.5f;
		bm.Pos = new[] { X(5, 2), X(5, -2) }; bm.end = End(lv);
		var head = Off(M("Head")); bm.ShootHead.BulletsPresent.Add(head);
		Ai(242, null, Off(lv));
		R(0.3f); Equal(3, P(fire).y);
		R(1); Equal("2_enemy_B", Play.Sprite(d)); T(P(fire).y < 3 && fire.transform.parent == null);
		R(1); Equal("2_enemy_A", Play.Sprite(d)); F(On(lv));
		R(1); T(On(lv)); Equal(0.5f, C<tk2dSprite>(f).color.a);
		R(0.9f); Equal("boss_level2", Play.Sprite(f)); Equal(1, C<tk2dSprite>(f).color.a); T(P(f).x < 6);
		T(On(head)); Contains(P(head), bm.Pos.Select(p => p.position));
		T(Hit(lv)); F(On(f)); Equal(6, P(f).x);
		R(1); T(Done && lv == null);
	}

	[Fact]
	public void L4_Level3()
	{
		var s = Score(Play.Scene("Level3"));
		var b = Bubble("Bubble", 0).gameObject; var h = Off(b.transform.parent.gameObject); var first = Bubble("FirstBubble", -8);
		var mini = Off(M("Mini", 0, 0, null, Ci, An, typeof(DestroyMiniBubbles)));
		C<tk2dSpriteAnimator>(mini).Clips["BubblePop"] = 0.3f; first.MinniBubbles = new[] { mini }; first.PosToPopUp = new[] { X(-8, -2) };
		var gen = Play.Add<Enemy1Generator>("Gen"); gen.EnemyPresent.Add(h);
		var bg = Play.Add<BubbleGenerator>("Blow"); bg.Shoot = gen; bg.timeToShoot = 0.5f; bg.Activate = true; bg.PosToGenerate = new[] { X(4, 0), X(6, 0) };
		var wall = M("Wall", 0, 3, null, B); wall.tag = "BubbleEnv";
		var wc = C<BoxCollider2D>(wall); wc.size = new Vector2(20, 1); wc.isTrigger = true;
		R(0.7f); bg.Activate = false; T(On(h, b)); Contains(P(h).x, new[] { 4f, 6f }); F(C<CircleCollider2D>(b).enabled);
		R(0.5f); T(C<CircleCollider2D>(b).enabled && C<BubbleMovemnt>(h).GoUpOrDown);
		R(0.8f); F(C<BubbleMovemnt>(h).GoUpOrDown);
		T(Hit(first.gameObject) && Hit(b)); R(0.5f); F(On(first.transform.parent.gameObject) || On(h)); // the first breaks, others pop
		T(On(mini)); Equal(-2, P(mini).y); Equal(1, Engine.Log.Count(e => e == "sound Pop"));
		T(Hit(mini)); R(0.5f); F(On(mini)); Equal("3", s.ScoreText.text);
		var mush = M("Mushroom_1", -4, 0, null, typeof(EdgeCollider2D), Sp, typeof(MushroomManager));
		var mu = C<MushroomManager>(mush); mu.MaxHealth = 2; mu.Spores = new[] { M("Spore") }; mu.VFX = Fx("Blast"); mu.PosToBlast = new[] { mush.transform };
		mu.Aud = Play.Clip("Blast"); mu.AudioHoldr = Play.Sound("MushS").gameObject; mu.noOfExplosionToShowBeforeDestroyingShip = 1;
		T(Hit(mush)); Hit(mush); R(0.5f); F(On(mu.Spores) || C<EdgeCollider2D>(mush).enabled);
		T(L("Blast")); Equal("mashroom_break", Play.Sprite(mush));
		var boss = Off(M("Boss"));
		Ai(139.6f, null, boss);
		R(0.3f); F(On(boss));
		R(0.2f); T(On(boss));
	}

	[Fact]
	public void L5_Level4()
	{
		var s = Score(Play.Scene("Level4"));
		var boss = Off(M("Boss", 5, 0, null, Am, Sp, An, B, HC, typeof(Level4BossManager)));
		var an = C<Animation>(boss); an.Clips["Level4BossComes"] = 1; an.Play("Level4BossComes");
		var sa = C<tk2dSpriteAnimator>(boss); sa.Clips["Boss_4_Fire"] = 0.3f;
		var b = C<Level4BossManager>(boss); b.Health = C<HealthClass>(boss); b.Health.TotalHealth = 1; b.End = End(boss); b.HitEffect = Fx("Spark");
		b.Shield = M("BossShield", 5, 0, boss); b.TimeToDeactivateShield = 1; b.NoOfShootBeforeShielding = 2; b.TimeBetweenEachShooting = 0.5f;
		b.Pos = new[] { X(4, 1, boss), X(4, -1, boss) }; b.ShootMiniBubbles = Gun("MiniGun", "Mini", boss, L2);
		b.Hands = new[] { 2f, -2f }.Select(y => M("Hand", 4, y, M("Arm", 4, y, boss, Am), Sp, typeof(EdgeCollider2D), typeof(BigBubbleMechnism))).ToArray();
		var h = b.Hands[0];
		Ai(169.5f, null, boss);
		R(0.4f); F(On(boss));
		R(0.4f); T(On(boss));
		R(1.2f); T(C<BigBubbleMechnism>(h).enabled && C<EdgeCollider2D>(h).enabled && C<Animation>(h.transform.parent.gameObject).enabled && On(b.Shield));
		R(1.3f); F(On(b.Shield)); T(L("MiniGun") && sa.IsPlaying("BossIdleAttacking"));
		R(0.7f); T(On(b.Shield));
		T(Hit(boss)); C<tk2dSprite>(h).SetSprite("boss_handle_A1"); Hit(boss);
		Equal(1, b.Health.TotalHealth); // hurt only with both hands open
		C<tk2dSprite>(b.Hands[1]).SetSprite("boss_handle_A1"); Hit(boss); Equal("5_destroy", Play.Sprite(boss));
		R(1); T(Done && boss == null); Equal("1", s.ScoreText.text);
	}

	[Fact]
	public void L6_Level5()
	{
		Play.Scene("Level5");
		var gen = Play.Add<Level5RandomObjects>("Gen"); gen.TimeToGenerateEnemy = 0.5f; gen.NoOfEnemies = 2; gen.Activate = true;
		gen.PointOfGeneration = new[] { X(8, 2), X(8, -2) };
		for (int i = 0; i < 3; i++) gen.EnemyPresent.Add(Off(M("Rock")));
		var rocks = gen.EnemyPresent.ToArray(); var at = gen.PointOfGeneration.Select(p => p.position);
		var ast = Play.Add<AsteroidsGenerator>("Ast"); ast.TimeTogenerateAsteroids = 1e9f;
		var walls = new[] { 4f, -4f }.Select(y => { var w = M("Wall", 0, y, null, B); C<BoxCollider2D>(w).size = new Vector2(20, 1); return w; }).ToArray();
		var ball = M("Ball", 0, 0, null, typeof(Rigidbody2D), Ci, typeof(BallScriptNew)); C<BallScriptNew>(ball).speedforce = 4;
		R(1.3f); T(On(rocks[0], rocks[1])); F(On(rocks[2]) || gen.Activate); Contains(P(rocks[0]), at);
		Equal(-4, C<Rigidbody2D>(ball).velocity.y);
		var boss = M("Boss", 6, 0, null, typeof(Level5BossIsComing), typeof(LineRenderer), typeof(Level5BossHands));
		var bc = C<Level5BossIsComing>(boss); bc.UperAndLowerwall = walls; bc.obj = gen; bc.asteroid = ast;
		var arms = C<Level5BossHands>(boss); arms.Hand = C<LineRenderer>(boss); arms.HandMat = new Material(); arms.Pos = new[] { X(6, 1), X(2, 4) };
		var end = End(boss);
		Ai(0, Off(boss), null, 0.1f); gen.Activate = true;
		R(0.3f); F(On(walls[0]) || On(walls[1]) || gen.Activate || ast.enabled);
		Equal(4, arms.Hand.positions[1].y); Equal(5.5f, arms.HandMat.mainTextureScale.x, 4);
		end.bossHealthIsZero = true;
		R(1); T(Done && boss != null);
	}

	[Fact]
	public void TurretKnockedOutUntilRefreshed()
	{
		Play.Scene("Level4");
		var ob = M("Ob");
		var t = M("Turret", 3, 0, ob, B, typeof(HitByPlayerMissile), typeof(Level4SHootBullets));
		var sh = C<Level4SHootBullets>(t); sh.refresh = C<HitByPlayerMissile>(t); sh.refresh.Turret = sh; sh.ToShootAt = 0.3f;
		sh.PosToShootFrom = new[] { t.transform }; sh.Shoot = Gun("TurretGun", "Shot", null, L2);
		R(0.5f); T(L("TurretGun"));
		F(Hit(t)); F(sh.StopMissileShooting); T(Hit(t, "PlayerMissile")); T(sh.StopMissileShooting);
		Engine.Log.Clear(); R(1); F(L("TurretGun"));
		ob.SetActive(false); ob.SetActive(true); R(0.5f); T(L("TurretGun"));
	}

	[Fact]
	public void DeactiveEnemyTakesEnvOnlyInLevel4()
	{
		foreach (var lv in new[] { "Level1", "Level4" })
		{
			Play.Scene(lv);
			C<BoxCollider2D>(M("Edge", 0, 0, null, B, typeof(DeactiveEnemy))).isTrigger = true;
			var o = new[] { "Enemy_1", "Minnion", "Player", "Env" }.Select(n => { var g = M(n, 0, 0, null, B); g.tag = n; return g; }).ToArray();
			R(0.1f); F(On(o[0]) || On(o[1])); T(On(o[2])); Equal(lv == "Level1", On(o[3]));
		}
	}
}
