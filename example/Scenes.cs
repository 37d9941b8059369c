// The scenes that Space Carnage loads (Menu, HelpScreen, Level1 to Level5), built through the stand-in engine as those
// scenes join the game's scripts: plain sizes and places, blank art. Scenes.Register gives them to the engine by name,
// as Unity holds every scene of the build; Player plays the player's part. It holds no game rule.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Scenes
{
    // The objects whose look the example prints, in the scene built last.
    public static readonly List<GameObject> Watched = new List<GameObject>();
    static bool atBoss;
    // The parts of the level being built that its world, enemies and boss are joined to.
    static ScoreManager score;
    static AudioSource sounds;
    static GameObject ship, pause, complete, explosion, powerUp;
    static Level1AiManager ai;

    // Registers every scene; with startAtBoss each level starts at its boss, through the game's own ForTesting switch.
    public static void Register(bool startAtBoss = false)
    {
        atBoss = startAtBoss;
        Engine.AddScene("Menu", Menu);
        Engine.AddScene("HelpScreen", HelpScreen);
        Engine.AddScene("Level1", Level1);
        Engine.AddScene("Level2", Level2);
        Engine.AddScene("Level3", Level3);
        Engine.AddScene("Level4", Level4);
        Engine.AddScene("Level5", Level5);
    }

    static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null, params Type[] components)
    {
        var o = new GameObject(name, components);
        if (parent != null) o.transform.parent = parent.transform;
        o.transform.position = new Vector3(x, y, 0);
        return o;
    }

    static T Add<T>(string name, float x = 0, float y = 0, GameObject parent = null) where T : Component =>
        Make(name, x, y, parent, typeof(T)).GetComponent<T>();

    static GameObject Watch(GameObject o)
    {
        Watched.Add(o);
        return o;
    }

    static GameObject Panel(string name, bool shown)
    {
        var panel = Watch(Make(name));
        panel.SetActive(shown);
        return panel;
    }

    static GameObject Button(string name, float x, float y, GameObject parent, string sprite = null, float z = 0)
    {
        var button = Make(name, x, y, parent, typeof(BoxCollider), typeof(tk2dSprite));
        button.transform.position = new Vector3(x, y, z);
        if (sprite != null) Watch(button).GetComponent<tk2dSprite>().SetSprite(sprite);
        return button;
    }

    static tk2dTextMesh Text(string name, string text, GameObject parent = null, float x = 0, float y = 0)
    {
        var mesh = Add<tk2dTextMesh>(name, x, y, parent);
        mesh.text = text;
        Watch(mesh.gameObject);
        return mesh;
    }

    static AudioClip Clip(string name) => new AudioClip { name = name };

    // A trigger collider added to the object; a box gets the given size.
    static T Trigger<T>(GameObject o, float width = 1, float height = 1) where T : Collider2D
    {
        var collider = o.AddComponent<T>();
        collider.isTrigger = true;
        if (collider is BoxCollider2D box) box.size = new Vector2(width, height);
        return collider;
    }

    // Moves the object along its right at the given speed, leftwards by default.
    static GameObject Fly(GameObject o, float speed, float direction = -1)
    {
        var move = o.AddComponent<MovementScript>();
        move.Speed = speed;
        move.Direction = direction;
        return o;
    }

    // An explosion or other effect that its copies remove after a second.
    static GameObject Effect(string name)
    {
        var effect = Make(name, 0, 0, null, typeof(SelfDestruct));
        effect.GetComponent<SelfDestruct>().time = 1;
        return Engine.Prefab(effect);
    }

    static GameObject Camera()
    {
        Watched.Clear();
        var camera = Make("Main Camera", 0, 0, null, typeof(Camera));
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 0, -10);
        return camera;
    }

    static void Menu()
    {
        Camera();
        var manager = Make("GameManager");
        var click = manager.AddComponent<ClickableObjects>();
        var music = Watch(Add<AudioSource>("Music").gameObject);
        click.ClickSound = Make("ClickSound", 0, 0, null, typeof(AudioSource));
        click.Click_Sound = Clip("click");
        click.FirstMenu = Panel("FirstMenu", true);
        Button("PlayOnFirstMenu", -2, 0, click.FirstMenu, "play_btn");
        Button("OptionOnFirstMenu", 2, 0, click.FirstMenu, "play_btn");
        click.MenuScreen = Panel("MenuScreen", false);
        var names = new[] { "Play", "Help", "About", "Settings", "RateUs", "LeaderBoard" };
        for (int i = 0; i < names.Length; i++) Button(names[i], i * 2 - 5, 0, click.MenuScreen);
        click.ClickObjects = names.Select(n => Make(n + "Glow", 0, 0, click.MenuScreen)).ToArray();
        foreach (var glow in click.ClickObjects) glow.SetActive(false);
        click.SettingScreen = Panel("SettingScreen", false);
        click.BGSoundSwitch = Button("BGSound", -2, 0, click.SettingScreen, "on");
        click.VFXSoundSwitch = Button("VFXSound", 0, 0, click.SettingScreen, "on");
        click.VibrationSwitch = Button("Vibration", 2, 0, click.SettingScreen, "on");
        click.AboutScreen = Panel("AboutScreen", false);
        Text("AboutText", "Space Carnage", click.AboutScreen);
        click.HelpScreen = Panel("HelpScreen", false);
        click.LeaderBoardScreen = Panel("LeaderBoardScreen", false);
        var leaderBoard = click.LeaderBoardScreen.AddComponent<LeaderBoardManager>();
        leaderBoard.PlayerScore = Enumerable.Range(1, 10).Select(i => Text("Rank" + i, "", click.LeaderBoardScreen, 0, 5 - i)).ToArray();
        foreach (var screen in new[] { click.MenuScreen, click.SettingScreen, click.AboutScreen, click.HelpScreen, click.LeaderBoardScreen })
            Button("Home", 6, -4, screen);
        click.QuitPopUp = QuitPopUp();
        click.MessageStop = manager.AddComponent<ShowMessageFromHQ>();
        click.MessageStop.Message = Text("MessageFromHQ", "HQ: the fleet is under attack, pilot. Fly!").gameObject;
        var back = manager.AddComponent<BackButtonFunctionality>();
        back.MenuScreen = new[] { click.FirstMenu, click.MenuScreen, click.SettingScreen, click.AboutScreen, click.HelpScreen, click.LeaderBoardScreen };
        back.QuitPopUp = click.QuitPopUp;
        var underPopUp = manager.AddComponent<DisabledCollider>();
        underPopUp.MainObj = click.QuitPopUp;
        underPopUp.obj = Engine.Objects.Where(o => o.GetComponent<BoxCollider>() != null && o.name != "Yes" && o.name != "No").ToArray();
        var settings = manager.AddComponent<DeactiveSoundOrVFXOrVibration>();
        settings.BGObjects = music;
        settings.VFXObjects = new[] { click.ClickSound };
        manager.AddComponent<AlwaysAwake>();
    }

    // The pop-up that asks whether to quit, in front of the buttons under it.
    static GameObject QuitPopUp()
    {
        var popUp = Panel("QuitPopUp", false);
        Button("Yes", -1, 0, popUp, null, -1);
        Button("No", 1, 0, popUp, null, -1);
        return popUp;
    }

    // Three help pages side by side that a swipe moves between three points; a box at the middle of the screen tells
    // CheckScreen which page is in view, and the dots under the pages show it.
    static void HelpScreen()
    {
        Camera();
        var pages = Make("Pages");
        string[] names = { "FirstScreen", "SecondScreen", "ThirdScreen" };
        for (int i = 0; i < names.Length; i++) Make(names[i], 10 * i, 0, pages, typeof(BoxCollider)).tag = "Screens";
        var swipe = Add<SimpleSwipe>("Swipe");
        swipe.Screen = pages.transform;
        swipe.speed = 1;
        swipe.Pos1 = Make("ThirdPageInView", -20).transform;
        swipe.Pos2 = Make("SecondPageInView", -10).transform;
        swipe.Pos3 = Make("FirstPageInView", 0).transform;
        swipe.BottomBars = names.Select((n, i) => Watch(Add<tk2dSprite>("Dot" + (i + 1), i - 1, -4).gameObject).GetComponent<tk2dSprite>()).ToArray();
        var check = Make("CheckScreen", 0, 0, null, typeof(BoxCollider), typeof(CheckScreen));
        check.GetComponent<BoxCollider>().isTrigger = true;
        check.GetComponent<CheckScreen>().MainScreen = swipe;
        var click = Add<ClickableObjects>("GameManager");
        click.QuitPopUp = QuitPopUp();
        click.gameObject.AddComponent<BackButtonFunctionality>().QuitPopUp = click.QuitPopUp;
        Button("Home", 6, 4, null);
    }

    // What every level shares: the score, the ship with its guns, helper ships, power-up boxes and joystick, the Fire
    // and Pause buttons, the pause screen with the settings' switches, the game-over and level-complete screens, the
    // scripts of the buttons, the back key and the settings, the music, the scrolling background, the edge that puts enemies away and the Level1AiManager.
    static MoveTexture[] Level()
    {
        score = Camera().AddComponent<ScoreManager>();
        score.ScoreText = Text("Score", "0", null, 0, 4.5f);
        score.PlayerName = "Pilot";
        sounds = Make("Sounds", 0, 0, null, typeof(AudioSource)).GetComponent<AudioSource>();
        var music = Watch(Add<AudioSource>("Music").gameObject);
        var bossMusic = Watch(Add<AudioSource>("BossMusic").gameObject);
        bossMusic.SetActive(false);
        pause = Panel("PauseScreen", false);
        Button("Resume", -2, 0, pause);
        Button("Home", 0, 0, pause);
        Button("Retry", 2, 0, pause);
        var over = Panel("GameOverScreen", false);
        Button("Retry", -1, 0, over);
        Button("Home", 1, 0, over);
        complete = Panel("LevelCompleteScreen", false);
        Button("NextLevel", -1, 0, complete);
        Button("Home", 1, 0, complete);
        var fire = Button("Fire", 8, -4, null);
        var pauseButton = Button("Pause", 8, 4, null);

        // The joystick moves the ship before PlayerShipLimiter keeps it in bounds.
        var stick = Add<ETCJoystick>("Joystick", -7, -3);
        ship = Watch(Make("Ship", -5, 0, null, typeof(BoxCollider2D), typeof(tk2dSprite), typeof(HealthClass), typeof(PlayerManager), typeof(PlayerShipLimiter)));
        ship.GetComponent<tk2dSprite>().SetSprite("PlaneSide");
        var player = ship.GetComponent<PlayerManager>();
        player.PlayerPlane = ship;
        player.PlayerHealth = ship.GetComponent<HealthClass>();
        player.PlayerHealth.TotalHealth = 3;
        player.Health = Text("Health", "3", null, -7, 4.5f);
        player.PauseScreen = pause;
        player.GameOverScreen = over;
        player.Score = score;
        player.ShieldHolder = Watch(Make("ShieldBubble", -5, 0, ship));
        player.UpFlames = new[] { Make("UpFlame", -5.5f, 0, ship) };
        player.NormalFlames = new[] { Make("Flame", -5.5f, 0, ship) };
        player.DownFlames = new[] { Make("DownFlame", -5.5f, 0, ship) };
        player.PowerUpHolder = new[] { "Speed", "Missile", "Laser", "Double", "Shield", "Triple" }.Select((name, i) =>
        {
            var box = Button(name, i * 1.5f - 4, -4.5f, null, "white_box");
            Text(name + "Text", "", box, i * 1.5f - 4, -4.5f);
            return box;
        }).ToArray();
        player.Helper = new[] { 1, -1 }.Select(y =>
        {
            var helper = Add<HelperShip>(y > 0 ? "UpperHelper" : "LowerHelper", -6, y);
            helper.Player = ship.transform;
            helper.Offset = new Vector3(-1, y, 0);
            return Watch(helper.gameObject);
        }).ToArray();
        player.FireShot = Gun(ship, "PlayerBullet");
        player.FireMissile = Gun(ship, "PlayerMissile");
        player.FireShot_Helper_1 = Gun(player.Helper[0], "PlayerBullet");
        player.FireShot_Helper_2 = Gun(player.Helper[1], "PlayerBullet");
        player.FireMissile_Helper_1 = Gun(player.Helper[0], "PlayerMissile");
        player.FireMissile_Helper_2 = Gun(player.Helper[1], "PlayerMissile");
        player.PlayerDieSoundHodler = player.PowerUpSoundHodler = sounds;
        player.PlayerDieSound = Clip("ship hit");
        player.PowerUpSound = Clip("power-up");
        player.PlayerDiedEffect = Effect("ShipExplosion");
        player.ObjUWantToHideWhenGameOver = new[] { fire, pauseButton };
        player.EnhancedSpeed = 6;
        player.TimeToCloseShild = 10;
        stick.Target = ship.transform;
        stick.axisX.speed = stick.axisY.speed = 3;
        stick.OnMoveUp = player.GoUp;
        stick.OnMoveDown = player.GoDown;
        stick.OnMoveLevel = player.GoStraight;
        player.PlayerSpeedIncrease = stick;
        var limiter = ship.GetComponent<PlayerShipLimiter>();
        limiter.Player = ship.transform;
        limiter.PointX_P = Make("RightLimit", 7).transform;
        limiter.PointX_N = Make("LeftLimit", -8).transform;
        limiter.MinH = -3.5f;
        limiter.MaxH = 3.5f;

        var manager = Make("GameManager");
        var click = manager.AddComponent<ClickableObjects>();
        click.ClickSound = sounds.gameObject;
        click.Click_Sound = Clip("click");
        click.PowerSelectHolder = sounds;
        click.PowerClick_Sound = Clip("power on");
        click.PauseScreen = pause;
        click.ObjToHideOnPauseScreenActive = new[] { fire, pauseButton };
        click.ClickObjects = new GameObject[0];
        click.PlayerManagerClass = player;
        click.Score = score;
        var back = manager.AddComponent<BackButtonFunctionality>();
        back.PauseScreen = pause;
        back.IfTheseAreActivatedDontWork = new[] { over, complete, pause };
        var settings = manager.AddComponent<DeactiveSoundOrVFXOrVibration>();
        settings.BGObjects = music;
        settings.VFXObjects = new[] { sounds.gameObject };
        settings.VibrationObjects = ship;
        settings.ToggleButtons = new[] { "BGSound", "Vibration", "VFXSound" }.Select((name, i) => Button(name, i * 2 - 2, -2, pause, "on").GetComponent<tk2dSprite>()).ToArray();

        explosion = Effect("Explosion");
        powerUp = Engine.Prefab(Fly(Make("PowerUp"), 2));
        powerUp.tag = "PowerUp";
        Trigger<BoxCollider2D>(powerUp);
        var edge = Make("LeftEdge", -11, 0, null, typeof(DeactiveEnemy));
        Trigger<BoxCollider2D>(edge, 1, 20);
        ai = manager.AddComponent<Level1AiManager>();
        ai.TimeToactiveEnemy = new float[0];
        ai.ActivateOnce = new bool[0];
        ai.enemyGenerator = new GameObject[0];
        ai.BgSound = new[] { music, bossMusic };
        ai.ForTesting = atBoss;
        return new[] { "Stars", "Planets" }.Select((name, i) =>
        {
            var layer = Add<MoveTexture>(name);
            layer.Bg = new Material();
            layer.Speed = 0.05f * (i + 1);
            layer.Direction = 1;
            return layer;
        }).ToArray();
    }

    // Level1: asteroids, scenery and obstacles; two waves, of squads of three Enemy_1 that fly straight and then at the
    // ship and of Enemy_2 that follow its height; after 60 s the boss, whose minions come out and shoot.
    static void Level1()
    {
        var background = Level();
        var asteroids = Generator<AsteroidsGenerator>("Asteroids", "Asteroid", "Env", 5, 2.5f);
        var obstacles = Generator<EnvGenerator>("Obstacles", "Rock", "Env", 9, -4.5f);
        var grass = Generator<GenerateGrass>("Grass", "Tree", "Untagged", 3, -4.8f);

        var wave1 = Add<Enemy1Generator>("Wave1");
        wave1.PointOfGeneration = Make("Wave1Point", 10, 0).transform;
        wave1.TimeToGenerateEnemy = 4;
        var squadEnemies = new List<GameObject>();
        for (int s = 0; s < 2; s++) wave1.EnemyPresent.Add(Squad("Enemy_1", "Enemy_1", enemy =>
        {
            var mover = enemy.AddComponent<Level1EnemyMover>();
            mover.SpeedToMoveStraight = 2;
            mover.Dir = -1;
            mover.SpeedToMoveTowardPlayer = 0.02f;
            mover.Player = ship;
            mover.PauseScreen = pause;
            squadEnemies.Add(enemy);
        }));
        var again = wave1.gameObject.AddComponent<CheckIfAllEnemiesAreDeadOrPassOut>();
        again.Enemies = squadEnemies.ToArray();
        again.ActivateEnemy = wave1;
        var wave2 = Add<Enemy1Generator>("Wave2");
        wave2.PointOfGeneration = Make("Wave2Point", 10, 3).transform;
        wave2.TimeToGenerateEnemy = 6;
        var wave2Kills = wave2.gameObject.AddComponent<ToGeneratePowerUp>();
        wave2Kills.KillsToGenerate = 3;
        wave2Kills.PowerUp = powerUp;
        wave2Kills.PosToGenerate = wave2.PointOfGeneration;
        wave2.gameObject.AddComponent<BubbleGenerator>().Shoot = wave2;
        for (int i = 0; i < 3; i++)
        {
            var enemy = Enemy("Enemy_2", "Enemy_2", 10, 3, null, wave2Kills);
            var height = enemy.AddComponent<PlayerAndEnemyHeight>();
            height.Player = ship;
            height.Speed = 1.5f;
            height.Dir = -1;
            Make("Enemy_2Look", 10, 3, enemy, typeof(Animation));
            enemy.SetActive(false);
            wave2.EnemyPresent.Add(enemy);
        }
        ai.TimeToactiveEnemy = new[] { 1f, 20 };
        ai.enemyGenerator = new[] { wave1.gameObject, wave2.gameObject };
        ai.ActivateOnce = new bool[2];

        // The boss enters, its minions come out and shoot, and once they are gone it can be hurt.
        var boss = Boss("Boss", 5, typeof(Animation), typeof(BossManager), typeof(MinionManager), typeof(ComingBoss), typeof(DeactiveScripts), typeof(BossIsComing));
        boss.GetComponent<Animation>().Clips["BossEnters"] = 3;
        boss.GetComponent<Animation>().Play("BossEnters");
        boss.GetComponent<BossIsComing>().bossIsComing = true;
        Add<MoveTexture>("BossSky", 6, 0, boss).Bg = new Material();
        var minions = boss.GetComponent<MinionManager>();
        minions.ShootAt = 2;
        minions.Shoot = Shooter("MinnionAmo", boss, () => Fly(Shot("MinionBullet"), 5));
        minions.MinionMotion = Make("MinionMotion", 3, 0, boss, typeof(Animation));
        minions.MinionMotion.GetComponent<Animation>().enabled = false;
        foreach (var y in new[] { -2f, 0, 2f })
        {
            var minion = Make("Minion", 6, y, boss, typeof(HealthClass), typeof(ActivateMinions), typeof(MoveWithMinions), typeof(MinionHealthManger));
            minion.tag = "Minnion";
            Trigger<BoxCollider2D>(minion);
            minion.GetComponent<HealthClass>().TotalHealth = 2;
            minion.GetComponent<ActivateMinions>().Target = Make("MinionPlace", 3, y, boss).transform;
            minion.GetComponent<ActivateMinions>().TimeToReach = 0.05f;
            minion.GetComponent<MoveWithMinions>().MinionShadow = minion.GetComponent<ActivateMinions>().Target;
            minion.GetComponent<MoveWithMinions>().enabled = false;
            var life = minion.GetComponent<MinionHealthManger>();
            life.HEalth = minion.GetComponent<HealthClass>();
            life.Ready = minions;
            life.DieEffect = life.ExplosionEffect = explosion;
            life.Score = score;
            life.HitSoundSource = sounds;
            life.hitSound = Clip("minion hit");
        }
        var bossManager = boss.GetComponent<BossManager>();
        bossManager.Shoot = Shooter("BossGun", boss, () =>
        {
            var shot = Shot("Boss_Amo");
            var amo = shot.AddComponent<BossAmo>();
            amo.Amo = shot.AddComponent<tk2dSpriteAnimator>();
            amo.Amo.Clips["BossBullet"] = 0.5f;
            amo.speed = 0.15f;
            return shot;
        });
        bossManager.PosToShootFrom = Make("BossMouth", 5, 0, boss).transform;
        bossManager.ManageMinnion = minions;
        bossManager.ShootAt = 3;
        bossManager.Health = boss.GetComponent<HealthClass>();
        bossManager.bullets = minions.Shoot.BulletsPresent.Concat(bossManager.Shoot.BulletsPresent).ToArray();
        bossManager.End = boss.GetComponent<BossEnding>();
        bossManager.Score = score;
        bossManager.HitSoundSource = sounds;
        bossManager.hitSound = Clip("boss hit");
        bossManager.HitEffect = explosion;
        var coming = boss.GetComponent<ComingBoss>();
        coming.move = Add<MovementScript>("BossWarning", 4, 3);
        coming.move.Speed = 1;
        coming.move.Direction = -1;
        coming.move.enabled = false;
        coming.moveText = background;
        coming.AndroidGenreator = asteroids.gameObject;
        coming.Trees = new[] { grass.gameObject };
        boss.GetComponent<DeactiveScripts>().ObjectsToDeactivate = new[] { obstacles.gameObject, wave1.gameObject, wave1.gameObject,
            wave2.gameObject, wave2.gameObject, wave2.gameObject, asteroids.gameObject };
        ai.TimeToactiveBoss = 60;
        ai.Boss = boss;
    }

    // Level2: the ship flies a narrower band; squads of dragons open and close their mouths and throw fireballs; after
    // 245 s the boss shoots its faces from random points, which fade in and dash at the ship.
    static void Level2()
    {
        Level();
        var dragons = Add<Enemy1Generator>("Dragons");
        dragons.PointOfGeneration = Make("DragonsPoint", 10, 0).transform;
        dragons.TimeToGenerateEnemy = 6;
        for (int s = 0; s < 2; s++) dragons.EnemyPresent.Add(Squad("Dragon", "EnemyLevel2", dragon =>
        {
            Watch(Fly(dragon, 1.5f));
            dragon.GetComponent<tk2dSprite>().SetSprite("2_enemy_A");
            var mouth = dragon.AddComponent<ChangeAnimationOfDragon>();
            mouth.Dragon = dragon.GetComponent<tk2dSprite>();
            mouth.timeToShoot = 1;
            mouth.timeToClose = 2;
            var fireBall = Shot("FireBall", typeof(tk2dSpriteAnimator), typeof(DragonfireBall), typeof(Level2Bullets));
            fireBall.transform.parent = dragon.transform;
            fireBall.transform.localPosition = new Vector3(-0.5f, -0.5f, 0);
            var throwing = fireBall.GetComponent<DragonfireBall>();
            throwing.FireBall = fireBall.GetComponent<tk2dSpriteAnimator>();
            throwing.FireBall.Clips["FireBall"] = 1.5f;
            throwing.Speed = fireBall.GetComponent<Level2Bullets>();
            throwing.Speed.Speed = 2;
            throwing.Speed.FromUp = true;
            fireBall.SetActive(true);
        }));
        ai.TimeToactiveEnemy = new[] { 1f };
        ai.enemyGenerator = new[] { dragons.gameObject };
        ai.ActivateOnce = new bool[1];
        var facesWait = Make("FacesWait", 12, 0).transform;
        ai.ActivateLevel2Boss = HeadBoss(() =>
        {
            var face = Watch(Make("BossFace", 12, 0, null, typeof(tk2dSprite), typeof(tk2dSpriteAnimator), typeof(Level2BossMovement)));
            face.tag = "EnemyLevel2";
            Trigger<BoxCollider2D>(face);
            face.GetComponent<tk2dSprite>().SetSprite("boss_level2_face");
            var dash = face.GetComponent<Level2BossMovement>();
            dash.Player = ship;
            dash.Boss = face.GetComponent<tk2dSpriteAnimator>();
            dash.Boss.DefaultClip = "FaceFadesIn";
            dash.backToPos = facesWait;
            dash.ToToAttack = 1.5f;
            dash.SpeedToAttack = 0.15f;
            face.SetActive(false);
            return face;
        });
    }

    // Level3: bubbles blown from random points drift up and down, turning at the walls; the first bubble breaks into
    // mini-bubbles that fly off and pop when hit; mushrooms take hits and break; after 140 s the boss.
    static void Level3()
    {
        Level();
        foreach (var y in new[] { 4.5f, -4.5f }) Trigger<BoxCollider2D>(Make("BubbleWall", 0, y), 20).tag = "BubbleEnv";
        var bubbles = Add<Enemy1Generator>("Bubbles");
        for (int i = 0; i < 6; i++) bubbles.EnemyPresent.Add(Bubble("Untagged", 0, 0).transform.parent.gameObject);
        foreach (var holder in bubbles.EnemyPresent) holder.SetActive(false);
        var blow = bubbles.gameObject.AddComponent<BubbleGenerator>();
        blow.Shoot = bubbles;
        blow.timeToShoot = 3;
        blow.Activate = true;
        blow.PosToGenerate = new[] { 2f, 0, -2f }.Select(y => Make("BubblePoint", 6, y).transform).ToArray();
        var first = Bubble("FirstBubble", 4, 0);
        first.transform.parent.GetComponent<BubbleMovemnt>().enabled = false;
        Watch(first.transform.parent.gameObject).name = "FirstBubble";
        first.PosToPopUp = new[] { 1f, 0, -1f }.Select(y => Make("MiniBubblePoint", 3.5f, y).transform).ToArray();
        first.MinniBubbles = new[] { 60f, 90, 120 }.Select(angle =>
        {
            var mini = Make("MiniBubble", 0, 0, null, typeof(tk2dSpriteAnimator), typeof(DestroyMiniBubbles), typeof(BubbleHitByWall));
            mini.tag = "Enemy_Bullet";
            Trigger<CircleCollider2D>(mini).radius = 0.3f;
            mini.GetComponent<tk2dSpriteAnimator>().Clips["BubblePop"] = 0.3f;
            mini.transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle));
            mini.GetComponent<BubbleHitByWall>().Speed = 1.5f;
            mini.GetComponent<BubbleHitByWall>().RotatingAngle = new Vector3(0, 0, 90);
            mini.SetActive(false);
            return mini;
        }).ToArray();
        for (int i = 1; i <= 3; i++)
        {
            var mushroom = Watch(Make("Mushroom_" + i, i * 3 - 4, -4, null, typeof(tk2dSprite), typeof(MushroomManager)));
            Trigger<EdgeCollider2D>(mushroom).points = new[] { new Vector2(-0.5f, 0.5f), new Vector2(0.5f, 0.5f) };
            mushroom.GetComponent<tk2dSprite>().SetSprite("mashroom");
            var life = mushroom.GetComponent<MushroomManager>();
            life.MaxHealth = 3;
            life.Spores = new[] { Watch(Make("Spores", i * 3 - 4, -3.5f, mushroom)) };
            life.VFX = explosion;
            life.PosToBlast = new[] { mushroom.transform };
            life.Aud = Clip("mushroom blast");
            life.AudioHoldr = sounds.gameObject;
            life.noOfExplosionToShowBeforeDestroyingShip = 2;
        }
        ai.ActivateLevel2Boss = HeadBoss(() => Fly(Shot("BossShot"), 4));
    }

    // A bubble in its holder, which ActivateBubble shows it in: blown (its collider off until the blowing ends), then
    // drifting up or down and turning at walls; a shot pops it.
    static BubbleManager Bubble(string tag, float x, float y)
    {
        var holder = Make("BubbleHolder", x, y, null, typeof(BubbleMovemnt), typeof(ActivateBubble));
        var bubble = Make("Bubble", x, y, holder, typeof(tk2dSpriteAnimator), typeof(BubbleManager), typeof(ChangeBubbleAnimtion));
        bubble.tag = tag;
        Trigger<CircleCollider2D>(bubble);
        var clips = bubble.GetComponent<tk2dSpriteAnimator>().Clips;
        clips["BlowBubble"] = 0.5f;
        clips["BubbleBreak"] = clips["BubblePop"] = 0.3f;
        holder.GetComponent<ActivateBubble>().bubble = bubble.GetComponent<ChangeBubbleAnimtion>().Bubble = bubble;
        holder.GetComponent<BubbleMovemnt>().speed = 1;
        var manager = bubble.GetComponent<BubbleManager>();
        manager.Bubble = bubble;
        manager.MinniBubbles = new GameObject[0];
        manager.AudioHoldr = sounds;
        manager.Aud = Clip("bubble pop");
        bubble.SetActive(false);
        return manager;
    }

    // Level4: obstacles whose turrets shoot up until the player's missile knocks them out; after 170 s the boss, which
    // drops its shield for a while to fire mini-bubbles and shields again, while its hands blow big bubbles and strike.
    static void Level4()
    {
        Level();
        var turretGun = Shooter("TurretGun", null, () => AimedShot("TurretShot"));
        Generator<EnvGenerator>("Obstacles", "Rock", "Env", 4, -4.2f).AsteroidsPresent.ForEach(rock =>
        {
            var turret = Make("Turret", 11, -3.4f, rock, typeof(HitByPlayerMissile), typeof(Level4SHootBullets));
            Trigger<BoxCollider2D>(turret);
            var shooting = turret.GetComponent<Level4SHootBullets>();
            shooting.Shoot = turretGun;
            shooting.ToShootAt = 2;
            shooting.PosToShootFrom = new[] { turret.transform };
            shooting.refresh = turret.GetComponent<HitByPlayerMissile>();
            shooting.refresh.Turret = shooting;
        });

        var boss = Boss("Boss", 5, typeof(Animation), typeof(tk2dSprite), typeof(tk2dSpriteAnimator), typeof(Level4BossManager));
        boss.GetComponent<Animation>().Clips["Level4BossComes"] = 2;
        boss.GetComponent<Animation>().Play("Level4BossComes");
        boss.GetComponent<tk2dSpriteAnimator>().Clips["Boss_4_Fire"] = 0.5f;
        boss.GetComponent<tk2dSprite>().SetSprite("boss_4");
        var manager = boss.GetComponent<Level4BossManager>();
        manager.Health = boss.GetComponent<HealthClass>();
        manager.End = boss.GetComponent<BossEnding>();
        manager.HitEffect = explosion;
        manager.Shield = Watch(Make("BossShield", 6, 0, boss));
        Trigger<BoxCollider2D>(manager.Shield, 2.5f, 4.5f);
        manager.TimeToDeactivateShield = 4;
        manager.NoOfShootBeforeShielding = 3;
        manager.TimeBetweenEachShooting = 1;
        manager.Pos = new[] { 1.5f, -1.5f }.Select(y => Make("MouthPoint", 5, y, boss).transform).ToArray();
        foreach (var mouth in manager.Pos) mouth.rotation = Quaternion.Euler(new Vector3(0, 0, 90));
        manager.ShootMiniBubbles = Shooter("MiniBubbleGun", boss, () => AimedShot("MiniBubble"));
        manager.Hands = new[] { 2.5f, -2.5f }.Select(y =>
        {
            var arm = Make("Arm", 5, y, boss, typeof(Animation));
            var hand = Watch(Make("Hand", 4, y, arm, typeof(tk2dSprite), typeof(BigBubbleMechnism), typeof(AttackHand)));
            hand.tag = "Env";
            hand.GetComponent<tk2dSprite>().SetSprite("boss_handle_A");
            Trigger<EdgeCollider2D>(hand);
            var opening = arm.GetComponent<Animation>();
            opening.Sprite = hand.GetComponent<tk2dSprite>();
            opening.Frames = new[] { "boss_handle_A", "boss_handle_A1" };
            opening.FrameTime = 2;
            var blowing = hand.GetComponent<BigBubbleMechnism>();
            blowing.PointOfGeneration = hand.transform;
            for (int i = 0; i < 6; i++) blowing.BulletsPresent.Add(Fly(Shot("BigBubble"), 2));
            var strike = hand.GetComponent<AttackHand>();
            strike.Attack = true;
            strike.Target = ship.transform;
            strike.speedToMove = 0.1f;
            return hand;
        }).ToArray();
        ai.ActivateLevel2Boss = boss;
    }

    // Level5: walls above and below, between which a ball bounces; obstacles from random points, a few at a time;
    // after 60 s the boss, which stops the walls and generators and stretches its arm between its points.
    static void Level5()
    {
        Level();
        var walls = new[] { 4.5f, -4.5f }.Select(y => Watch(Make("Wall", 0, y, null, typeof(BoxCollider2D)))).ToArray();
        foreach (var wall in walls)
        {
            wall.tag = "Env";
            wall.GetComponent<BoxCollider2D>().size = new Vector2(20, 1);
        }
        var blocks = Add<Level5RandomObjects>("Blocks");
        blocks.PointOfGeneration = new[] { 2f, 0, -2f }.Select(y => Make("BlockPoint", 10, y).transform).ToArray();
        blocks.TimeToGenerateEnemy = 2;
        blocks.NoOfEnemies = 3;
        blocks.Activate = true;
        for (int i = 0; i < 4; i++) blocks.EnemyPresent.Add(Item("Block", "Env", 10, 0));
        var asteroids = Generator<AsteroidsGenerator>("Asteroids", "Asteroid", "Env", 5, 2.5f);
        var ball = Watch(Make("Ball", 0, 0, null, typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(BallScriptNew)));
        ball.GetComponent<CircleCollider2D>().radius = 0.3f;
        ball.GetComponent<BallScriptNew>().speedforce = 3;
        var boss = HeadBoss(() => Fly(Shot("BossShot"), 4), typeof(Level5BossIsComing), typeof(LineRenderer), typeof(Level5BossHands));
        var coming = boss.GetComponent<Level5BossIsComing>();
        coming.UperAndLowerwall = walls;
        coming.obj = blocks;
        coming.asteroid = asteroids;
        var arm = boss.GetComponent<Level5BossHands>();
        arm.Hand = boss.GetComponent<LineRenderer>();
        arm.HandMat = new Material();
        arm.Pos = new[] { Make("Shoulder", 5.5f, 1, boss).transform, Make("Fist", 3, 3, boss).transform };
        ai.TimeToactiveBoss = 60;
        ai.Boss = boss;
    }

    // Six shots of the given tag at the object's place, flying right.
    static BulletMechanim Gun(GameObject at, string tag)
    {
        var gun = Add<BulletMechanim>(tag + "Gun", 0, 0, at);
        gun.PointOfGeneration = at.transform;
        gun.BulletSoundHolder = sounds;
        gun.BulletSound = Clip(tag == "PlayerBullet" ? "shot" : "missile");
        for (int i = 0; i < 6; i++)
        {
            var shot = Fly(Make(tag, 0, 0, null, typeof(tk2dSprite), typeof(LaiserIsSelected), typeof(MissileMove)), 12, 1);
            shot.tag = tag;
            Trigger<BoxCollider2D>(shot, 0.5f, 0.2f);
            shot.GetComponent<MissileMove>().Speed = -6;
            shot.GetComponent<MissileMove>().enabled = tag == "PlayerMissile";
            shot.GetComponent<MovementScript>().enabled = tag != "PlayerMissile";
            Make("Smoke", 0, 0, shot);
            shot.SetActive(false);
            gun.BulletsPresent.Add(shot);
        }
        return gun;
    }

    // An enemy's gun of six shots; its shots go to its parent, or to the scene when it has none.
    static MinionAmoMechanim Shooter(string name, GameObject parent, Func<GameObject> shot)
    {
        var gun = Add<MinionAmoMechanim>(name, 6, 0, parent);
        gun.BulletSoundHolder = sounds;
        gun.BulletSound = Clip("enemy shot");
        gun.PointOfGeneration = (parent ?? gun.gameObject).transform;
        for (int i = 0; i < 6; i++) gun.BulletsPresent.Add(shot());
        return gun;
    }

    // An enemy shot, hidden until it is shot: it hurts the ship, and a player's shot takes it down (DestroyMissile).
    static GameObject Shot(string name, params Type[] scripts)
    {
        var shot = Make(name, 6, 0, null, scripts);
        shot.tag = "Enemy_Bullet";
        Trigger<BoxCollider2D>(shot);
        var takenDown = shot.AddComponent<DestroyMissile>();
        takenDown.BulletHitSoundHolder = sounds;
        takenDown.BulletHitSound = Clip("shot down");
        takenDown.VFX = explosion;
        shot.SetActive(false);
        return shot;
    }

    // An enemy shot that flies along its gun's aim (Level2Bullets), as the guns of Levels 2 to 5 shoot.
    static GameObject AimedShot(string name)
    {
        var shot = Shot(name, typeof(Level2Bullets));
        shot.GetComponent<Level2Bullets>().Speed = 3;
        return shot;
    }

    // A boss: the box that shots hit, its health, and the ending that blasts it and shows the level-complete screen;
    // hidden until the level's Level1AiManager shows it.
    static GameObject Boss(string name, int health, params Type[] scripts)
    {
        var boss = Watch(Make(name, 6, 0, null, scripts.Concat(new[] { typeof(HealthClass), typeof(BossEnding) }).ToArray()));
        Trigger<BoxCollider2D>(boss, 2, 4);
        boss.GetComponent<HealthClass>().TotalHealth = health;
        var end = boss.GetComponent<BossEnding>();
        end.VFX = explosion;
        end.pos = new[] { 1f, 0, -1f }.Select(y => Make("BlastPoint", 6, y, boss).transform).ToList();
        end.noOfExplosionToShowBeforeDestroyingShip = 4;
        end.Boss = boss;
        end.Aud = Clip("boss blast");
        end.AudioHoldr = sounds.gameObject;
        end.LevelCompleteScreeen = complete;
        boss.SetActive(false);
        return boss;
    }

    // A boss that shoots its heads in turn from two random points and loses a health to each shot that hits it.
    static GameObject HeadBoss(Func<GameObject> head, params Type[] scripts)
    {
        var boss = Boss("Boss", 5, scripts.Concat(new[] { typeof(BossShoot), typeof(Level2BossManager) }).ToArray());
        var manager = boss.GetComponent<Level2BossManager>();
        manager.Health = boss.GetComponent<HealthClass>();
        manager.ShootHead = boss.GetComponent<BossShoot>();
        for (int i = 0; i < 3; i++) manager.ShootHead.BulletsPresent.Add(head());
        manager.TimeToGenerate = 2;
        manager.Pos = new[] { 2f, -2f }.Select(y => Make("HeadPoint", 5, y, boss).transform).ToArray();
        manager.end = boss.GetComponent<BossEnding>();
        return boss;
    }

    // Six hidden objects that the generator sends from its point every so many seconds, flying left.
    static T Generator<T>(string name, string item, string tag, float every, float y) where T : AsteroidsGenerator
    {
        var generator = Add<T>(name);
        generator.TimeTogenerateAsteroids = every;
        generator.Range = 1;
        generator.PointOfGeneration = Make(name + "Point", 11, y).transform;
        for (int i = 0; i < 6; i++) generator.AsteroidsPresent.Add(Item(item, tag, 11, y));
        return generator;
    }

    static GameObject Item(string name, string tag, float x, float y)
    {
        var item = Fly(Make(name, x, y), 2);
        item.tag = tag;
        Trigger<BoxCollider2D>(item);
        item.SetActive(false);
        return item;
    }

    // A squad of three that a generator sends together; when all three are shot down it drops a power-up.
    static GameObject Squad(string name, string tag, Action<GameObject> join)
    {
        var squad = Add<ToGeneratePowerUp>("Squad", 10, 0);
        squad.KillsToGenerate = 3;
        squad.PowerUp = powerUp;
        foreach (var y in new[] { -1.5f, 0, 1.5f }) join(Enemy(name, tag, 10, y, squad.gameObject, squad));
        squad.gameObject.SetActive(false);
        return squad.gameObject;
    }

    // An enemy that a player's shot kills for score, with an explosion, counting towards its group's power-up.
    static GameObject Enemy(string name, string tag, float x, float y, GameObject parent, ToGeneratePowerUp kills)
    {
        var enemy = Make(name, x, y, parent, typeof(tk2dSprite), typeof(DestroyByPlayerBullet));
        enemy.tag = tag;
        Trigger<BoxCollider2D>(enemy);
        var kill = enemy.GetComponent<DestroyByPlayerBullet>();
        kill.ExplosionEffect = explosion;
        kill.PowerUpSoundHodler = sounds;
        kill.PlayerDieSound = Clip("explosion");
        kill.PowerCount = kills;
        kill.Score = score;
        return enemy;
    }
}

// The player's part: a finger on a named button, a swipe, the joystick, the back key, and time passing.
public static class Player
{
    // A finger on the named button, a frame for each phase (pressed and let go when none is given); false when the
    // button is not on screen.
    public static bool Touch(string name, params TouchPhase[] phases)
    {
        var button = GameObject.Find(name);
        if (button == null) return false;
        foreach (var phase in phases.Length > 0 ? phases : new[] { TouchPhase.Began, TouchPhase.Ended }) Finger(button.transform.position, phase);
        return true;
    }

    // A finger dragged across the screen, leftwards (-1) or rightwards (1).
    public static void Swipe(float direction)
    {
        Finger(new Vector2(-10 * direction, -2), TouchPhase.Began);
        Finger(new Vector2(10 * direction, -2), TouchPhase.Moved);
        Finger(new Vector2(10 * direction, -2), TouchPhase.Ended);
    }

    static void Finger(Vector2 at, TouchPhase phase)
    {
        Input.touches = new[] { new Touch { position = at, phase = phase } };
        Engine.Frame(1 / 30f);
    }

    // Pushes the joystick until it is pushed again.
    public static void Stick(float x, float y)
    {
        foreach (var stick in Engine.Objects.Select(o => o.GetComponent<ETCJoystick>()).Where(j => j != null)) stick.Push = new Vector2(x, y);
    }

    public static void Escape()
    {
        Input.keysDown.Add(KeyCode.Escape);
        Engine.Frame(1 / 30f);
    }

    public static void Wait(float seconds) => Engine.Run(seconds);
}
