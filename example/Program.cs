// Plays Unity's part for Space Carnage through the stand-in engine in stubs/: it builds the objects of the "Menu" and
// "Level1" scenes as those scenes join them (plain sizes and places, blank art), reads the player's input from
// standard input a line at a time, runs the frames and prints what the player would see change. It holds no game rule.
//   touch NAME, press NAME, release NAME   a finger on a named button (touch: press, then release)
//   stick X Y                              push the joystick (-1 to 1 each way) until it is pushed again
//   escape                                 the back key
//   wait SECONDS                           let time pass
// Started with the word "boss", Level1 starts at its boss, through the game's own ForTesting switch.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
    static readonly List<GameObject> watched = new List<GameObject>();
    static bool atBoss;

    static void Main(string[] args)
    {
        atBoss = args.Contains("boss");
        Engine.AddScene("Menu", Menu);
        Engine.AddScene("Level1", Level1);
        Engine.LoadScene("Menu");
        var seen = new Dictionary<string, string>();
        for (var line = ""; line != null; line = Console.ReadLine())
        {
            var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            int logged = Engine.Log.Count;
            switch (word.FirstOrDefault())
            {
                case "touch": Touch(word[1], TouchPhase.Began, TouchPhase.Ended); break;
                case "press": Touch(word[1], TouchPhase.Began); break;
                case "release": Touch(word[1], TouchPhase.Ended); break;
                case "stick":
                    foreach (var stick in Engine.Objects.Select(o => o.GetComponent<ETCJoystick>()).Where(j => j != null))
                        stick.Push = new Vector2(Number(word[1]), Number(word[2]));
                    break;
                case "escape": Input.keysDown.Add(KeyCode.Escape); break;
                case "wait": Engine.Run(Number(word[1])); break;
                case null: break;
                default: Console.WriteLine("? touch NAME | press NAME | release NAME | stick X Y | escape | wait SECONDS"); break;
            }
            Engine.Frame(1 / 30f);
            foreach (var entry in Engine.Log.Skip(logged).GroupBy(e => e))
                Console.WriteLine("  device: " + entry.Key + (entry.Count() > 1 ? " x" + entry.Count() : ""));
            Show(seen);
        }
    }

    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    // A finger on the named button, a frame for each phase.
    static void Touch(string name, params TouchPhase[] phases)
    {
        var button = GameObject.Find(name);
        if (button == null) Console.WriteLine($"  no {name} on screen");
        else foreach (var phase in phases)
        {
            Input.touches = new[] { new Touch { position = button.transform.position, phase = phase } };
            Engine.Frame(1 / 30f);
        }
    }

    // Prints what changed since the last look: the scene, the watched objects (those inside a hidden screen aside),
    // and how many enemies and power-ups fly.
    static void Show(Dictionary<string, string> seen)
    {
        var now = new Dictionary<string, string> { ["scene"] = SceneManager.GetActiveScene().name };
        foreach (var o in watched.Where(o => o == null || o.transform.parent == null || o.transform.parent.gameObject.activeInHierarchy))
            now[o.name] = o == null ? "gone" : Look(o);
        now["enemies flying"] = Engine.Objects.Count(o => o.activeInHierarchy && (o.tag == "Enemy_1" || o.tag == "Enemy_2" || o.tag == "Minnion")).ToString();
        now["power-ups flying"] = Engine.Objects.Count(o => o.activeInHierarchy && o.tag == "PowerUp").ToString();
        foreach (var pair in now.Where(p => seen.TryGetValue(p.Key, out var was) ? was != p.Value : p.Value != "hidden" && p.Value != "gone")) Console.WriteLine($"  {pair.Key}: {pair.Value}");
        seen.Clear();
        foreach (var pair in now) seen[pair.Key] = pair.Value;
    }

    static string Look(GameObject o)
    {
        if (!o.activeInHierarchy) return "hidden";
        var look = "shown";
        if (o.GetComponent<tk2dSprite>() is tk2dSprite sprite) look += " sprite " + sprite.CurrentSprite.name + (sprite.color.a < 1 ? " (blinking)" : "");
        if (o.GetComponent<tk2dTextMesh>() is tk2dTextMesh text) look += $" text '{text.text}'";
        if (o.GetComponent<AudioSource>() is AudioSource sound) look += sound.enabled ? " playing" : " muted";
        if (o.GetComponent<HealthClass>() is HealthClass health) look += $" health {health.TotalHealth} at {o.transform.position}";
        return look;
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
        watched.Add(o);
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

    // An explosion or other effect that its copies remove after a second.
    static GameObject Effect(string name)
    {
        var effect = Make(name, 0, 0, null, typeof(SelfDestruct));
        effect.GetComponent<SelfDestruct>().time = 1;
        return Engine.Prefab(effect);
    }

    static GameObject Camera()
    {
        watched.Clear();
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
        click.QuitPopUp = Panel("QuitPopUp", false);
        Button("Yes", -1, 0, click.QuitPopUp, null, -1);
        Button("No", 1, 0, click.QuitPopUp, null, -1);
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

    static void Level1()
    {
        var score = Camera().AddComponent<ScoreManager>();
        score.ScoreText = Text("Score", "0", null, 0, 4.5f);
        score.PlayerName = "Pilot";
        var sounds = Make("Sounds", 0, 0, null, typeof(AudioSource)).GetComponent<AudioSource>();
        var music = Watch(Add<AudioSource>("Music").gameObject);
        var bossMusic = Watch(Add<AudioSource>("BossMusic").gameObject);
        bossMusic.SetActive(false);
        var pause = Panel("PauseScreen", false);
        Button("Resume", -2, 0, pause);
        Button("Home", 0, 0, pause);
        Button("Retry", 2, 0, pause);
        var over = Panel("GameOverScreen", false);
        Button("Retry", -1, 0, over);
        Button("Home", 1, 0, over);
        var complete = Panel("LevelCompleteScreen", false);
        Button("NextLevel", -1, 0, complete);
        Button("Home", 1, 0, complete);
        var fire = Button("Fire", 8, -4, null);
        var pauseButton = Button("Pause", 8, 4, null);

        var ship = Watch(Make("Ship", -5, 0, null, typeof(BoxCollider2D), typeof(tk2dSprite), typeof(HealthClass), typeof(PlayerManager), typeof(PlayerShipLimiter)));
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
        player.FireShot = Gun(ship, "PlayerBullet", sounds);
        player.FireMissile = Gun(ship, "PlayerMissile", sounds);
        player.FireShot_Helper_1 = Gun(player.Helper[0], "PlayerBullet", sounds);
        player.FireShot_Helper_2 = Gun(player.Helper[1], "PlayerBullet", sounds);
        player.FireMissile_Helper_1 = Gun(player.Helper[0], "PlayerMissile", sounds);
        player.FireMissile_Helper_2 = Gun(player.Helper[1], "PlayerMissile", sounds);
        player.PlayerDieSoundHodler = player.PowerUpSoundHodler = sounds;
        player.PlayerDieSound = Clip("ship hit");
        player.PowerUpSound = Clip("power-up");
        player.PlayerDiedEffect = Effect("ShipExplosion");
        player.ObjUWantToHideWhenGameOver = new[] { fire, pauseButton };
        player.EnhancedSpeed = 6;
        player.TimeToCloseShild = 10;
        var stick = Add<ETCJoystick>("Joystick", -7, -3);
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

        // The world: scrolling background, scenery, obstacles and asteroids, and the edge that puts enemies away.
        var background = new[] { "Stars", "Planets" }.Select((name, i) =>
        {
            var layer = Add<MoveTexture>(name);
            layer.Bg = new Material();
            layer.Speed = 0.05f * (i + 1);
            layer.Direction = 1;
            return layer;
        }).ToArray();
        var asteroids = Generator<AsteroidsGenerator>("Asteroids", "Asteroid", "Env", 5, 2.5f);
        var obstacles = Generator<EnvGenerator>("Obstacles", "Rock", "Env", 9, -4.5f);
        var grass = Generator<GenerateGrass>("Grass", "Tree", "Untagged", 3, -4.8f);
        var edge = Make("LeftEdge", -11, 0, null, typeof(BoxCollider2D), typeof(DeactiveEnemy)).GetComponent<BoxCollider2D>();
        edge.size = new Vector2(1, 20);
        edge.isTrigger = true;

        // Two waves: squads of three Enemy_1 that fly straight and then at the ship, and Enemy_2 that follow its height.
        var powerUp = Engine.Prefab(Make("PowerUp", 0, 0, null, typeof(BoxCollider2D), typeof(MovementScript)));
        powerUp.tag = "PowerUp";
        powerUp.GetComponent<BoxCollider2D>().isTrigger = true;
        powerUp.GetComponent<MovementScript>().Speed = 2;
        powerUp.GetComponent<MovementScript>().Direction = -1;
        var explosion = Effect("Explosion");
        var wave1 = Add<Enemy1Generator>("Wave1");
        wave1.PointOfGeneration = Make("Wave1Point", 10, 0).transform;
        wave1.TimeToGenerateEnemy = 4;
        var squadEnemies = new List<GameObject>();
        for (int s = 0; s < 2; s++)
        {
            var squad = Add<ToGeneratePowerUp>("Squad", 10, 0);
            squad.KillsToGenerate = 3;
            squad.PowerUp = powerUp;
            foreach (var y in new[] { -1.5f, 0, 1.5f })
            {
                var enemy = Enemy("Enemy_1", 10, y, squad.gameObject, squad, score, sounds, explosion);
                var mover = enemy.AddComponent<Level1EnemyMover>();
                mover.SpeedToMoveStraight = 2;
                mover.Dir = -1;
                mover.SpeedToMoveTowardPlayer = 0.02f;
                mover.Player = ship;
                mover.PauseScreen = pause;
                squadEnemies.Add(enemy);
            }
            squad.gameObject.SetActive(false);
            wave1.EnemyPresent.Add(squad.gameObject);
        }
        var again = manager.AddComponent<CheckIfAllEnemiesAreDeadOrPassOut>();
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
            var enemy = Enemy("Enemy_2", 10, 3, null, wave2Kills, score, sounds, explosion);
            var height = enemy.AddComponent<PlayerAndEnemyHeight>();
            height.Player = ship;
            height.Speed = 1.5f;
            height.Dir = -1;
            Make("Enemy_2Look", 10, 3, enemy, typeof(Animation));
            enemy.SetActive(false);
            wave2.EnemyPresent.Add(enemy);
        }

        // The boss: it enters, its minions come out and shoot, and once they are gone it can be hurt.
        var boss = Watch(Make("Boss", 6, 0, null, typeof(Animation), typeof(BoxCollider2D), typeof(HealthClass), typeof(BossManager),
            typeof(MinionManager), typeof(BossEnding), typeof(ComingBoss), typeof(DeactiveScripts), typeof(BossIsComing)));
        boss.GetComponent<BoxCollider2D>().size = new Vector2(2, 4);
        boss.GetComponent<BoxCollider2D>().isTrigger = true;
        boss.GetComponent<Animation>().Clips["BossEnters"] = 3;
        boss.GetComponent<Animation>().Play("BossEnters");
        boss.GetComponent<HealthClass>().TotalHealth = 5;
        boss.GetComponent<BossIsComing>().bossIsComing = true;
        Add<MoveTexture>("BossSky", 6, 0, boss).Bg = new Material();
        var minions = boss.GetComponent<MinionManager>();
        minions.ShootAt = 2;
        minions.Shoot = Shooter("MinnionAmo", "MinionBullet", boss, sounds);
        minions.MinionMotion = Make("MinionMotion", 3, 0, boss, typeof(Animation));
        minions.MinionMotion.GetComponent<Animation>().enabled = false;
        foreach (var y in new[] { -2f, 0, 2f })
        {
            var minion = Make("Minion", 6, y, boss, typeof(BoxCollider2D), typeof(HealthClass), typeof(ActivateMinions), typeof(MoveWithMinions), typeof(MinionHealthManger));
            minion.tag = "Minnion";
            minion.GetComponent<BoxCollider2D>().isTrigger = true;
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
        bossManager.Shoot = Shooter("BossGun", "Boss_Amo", boss, sounds);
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
        var end = boss.GetComponent<BossEnding>();
        end.VFX = explosion;
        end.pos = new[] { 1f, 0, -1f }.Select(y => Make("BlastPoint", 6, y, boss).transform).ToList();
        end.noOfExplosionToShowBeforeDestroyingShip = 4;
        end.Boss = boss;
        end.Aud = Clip("boss blast");
        end.AudioHoldr = sounds.gameObject;
        end.LevelCompleteScreeen = complete;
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
        boss.SetActive(false);

        var ai = manager.AddComponent<Level1AiManager>();
        ai.TimeToactiveEnemy = new[] { 1f, 20 };
        ai.enemyGenerator = new[] { wave1.gameObject, wave2.gameObject };
        ai.ActivateOnce = new bool[2];
        ai.TimeToactiveBoss = 60;
        ai.Boss = boss;
        ai.BgSound = new[] { music, bossMusic };
        ai.ForTesting = atBoss;
    }

    // Six shots of the given tag at the object's place, flying right.
    static BulletMechanim Gun(GameObject at, string tag, AudioSource sounds)
    {
        var gun = Add<BulletMechanim>(tag + "Gun", 0, 0, at);
        gun.PointOfGeneration = at.transform;
        gun.BulletSoundHolder = sounds;
        gun.BulletSound = Clip(tag == "PlayerBullet" ? "shot" : "missile");
        for (int i = 0; i < 6; i++)
        {
            var shot = Make(tag, 0, 0, null, typeof(BoxCollider2D), typeof(tk2dSprite), typeof(LaiserIsSelected), typeof(MovementScript), typeof(MissileMove));
            shot.tag = tag;
            shot.GetComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.2f);
            shot.GetComponent<BoxCollider2D>().isTrigger = true;
            shot.GetComponent<MovementScript>().Speed = 12;
            shot.GetComponent<MovementScript>().Direction = 1;
            shot.GetComponent<MissileMove>().Speed = -6;
            shot.GetComponent<MissileMove>().enabled = tag == "PlayerMissile";
            shot.GetComponent<MovementScript>().enabled = tag != "PlayerMissile";
            Make("Smoke", 0, 0, shot);
            shot.SetActive(false);
            gun.BulletsPresent.Add(shot);
        }
        return gun;
    }

    // An enemy's or its boss's gun: six enemy shots flying left.
    static MinionAmoMechanim Shooter(string name, string shotName, GameObject parent, AudioSource sounds)
    {
        var gun = Add<MinionAmoMechanim>(name, 6, 0, parent);
        gun.BulletSoundHolder = sounds;
        gun.BulletSound = Clip("enemy shot");
        gun.PointOfGeneration = parent.transform;
        for (int i = 0; i < 6; i++)
        {
            var shot = Make(shotName, 6, 0, null, typeof(BoxCollider2D));
            shot.tag = "Enemy_Bullet";
            shot.GetComponent<BoxCollider2D>().isTrigger = true;
            if (shotName == "Boss_Amo")
            {
                var amo = shot.AddComponent<BossAmo>();
                amo.Amo = shot.AddComponent<tk2dSpriteAnimator>();
                amo.Amo.Clips["BossBullet"] = 0.5f;
                amo.speed = 0.15f;
            }
            else
            {
                shot.AddComponent<MovementScript>().Speed = 5;
                shot.GetComponent<MovementScript>().Direction = -1;
            }
            shot.SetActive(false);
            gun.BulletsPresent.Add(shot);
        }
        return gun;
    }

    static T Generator<T>(string name, string item, string tag, float every, float y) where T : AsteroidsGenerator
    {
        var generator = Add<T>(name);
        generator.TimeTogenerateAsteroids = every;
        generator.Range = 1;
        generator.PointOfGeneration = Make(name + "Point", 11, y).transform;
        for (int i = 0; i < 6; i++)
        {
            var o = Make(item, 11, y, null, typeof(MovementScript), typeof(BoxCollider2D));
            o.tag = tag;
            o.GetComponent<BoxCollider2D>().isTrigger = true;
            o.GetComponent<MovementScript>().Speed = 2;
            o.GetComponent<MovementScript>().Direction = -1;
            o.SetActive(false);
            generator.AsteroidsPresent.Add(o);
        }
        return generator;
    }

    static GameObject Enemy(string tag, float x, float y, GameObject parent, ToGeneratePowerUp kills, ScoreManager score, AudioSource sounds, GameObject explosion)
    {
        var enemy = Make(tag, x, y, parent, typeof(BoxCollider2D), typeof(tk2dSprite), typeof(DestroyByPlayerBullet));
        enemy.tag = tag;
        enemy.GetComponent<BoxCollider2D>().isTrigger = true;
        var kill = enemy.GetComponent<DestroyByPlayerBullet>();
        kill.ExplosionEffect = explosion;
        kill.PowerUpSoundHodler = sounds;
        kill.PlayerDieSound = Clip("explosion");
        kill.PowerCount = kills;
        kill.Score = score;
        return enemy;
    }
}
