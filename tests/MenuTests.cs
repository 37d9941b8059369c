using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests
{
	ClickableObjects c;
	GameObject first, menu, settings, about, board, quit, msg, music;
	ScoreManager score;
	LeaderBoardManager lb;
	SimpleSwipe swipe;
	static string Scene => SceneManager.GetActiveScene().name;
	static readonly string[] Sw = { "BGSound", "VFXSound", "Vibration" }, Powers = { "ActivateSpeed", "ActivateMissile", "ActivateLaiser", "ActivateShield", "ActivateDouble", "ActivateTripple", "CurrentScore" };

	static void Cam() => Play.Make("Main Camera", 0, 0, null, typeof(Camera)).tag = "MainCamera";

	// A screen with its buttons in a row at height y.
	static GameObject Scr(string n, bool on, float y, params string[] b)
	{
		var s = Play.Make(n);
		for (int i = 0; i < b.Length; i++) Play.Button(b[i], i * 2 - 6, y, s);
		s.SetActive(on);
		return s;
	}

	static GameObject Child(GameObject o, int i) => o.transform.GetChild(i).gameObject;

	// The Menu scene as it is joined.
	void Menu()
	{
		Cam();
		first = Scr("FirstMenu", true, 0, "PlayOnFirstMenu", "OptionOnFirstMenu");
		menu = Scr("MenuScreen", false, 2, "Play", "Help", "About", "Settings", "RateUs", "LeaderBoard", "Home");
		settings = Scr("SettingScreen", false, -2, Sw);
		about = Scr("AboutScreen", false, 0);
		var help = Scr("HelpScreen", false, 0);
		board = Scr("LeaderBoardScreen", false, 0);
		quit = Scr("QuitPopUp", false, 4, "Yes", "No");
		music = Play.Sound("Music").gameObject;
		c = Play.Add<ClickableObjects>("Clicks");
		c.ClickSound = Play.Sound("ClickSound").gameObject;
		c.Click_Sound = Play.Clip("click");
		(c.FirstMenu, c.MenuScreen, c.SettingScreen, c.AboutScreen, c.HelpScreen, c.LeaderBoardScreen, c.QuitPopUp) = (first, menu, settings, about, help, board, quit);
		c.BGSoundSwitch = Child(settings, 0); c.VFXSoundSwitch = Child(settings, 1); c.VibrationSwitch = Child(settings, 2);
		c.ClickObjects = Enumerable.Range(0, 6).Select(i => Play.Make("Highlight" + i)).ToArray();
		c.MessageStop = Play.Add<ShowMessageFromHQ>("MessageStop");
		c.MessageStop.Message = msg = Play.Make("Message");
		var back = c.gameObject.AddComponent<BackButtonFunctionality>();
		(back.MenuScreen, back.QuitPopUp) = (new[] { first, menu, settings, about, help, board }, quit);
		var dc = c.gameObject.AddComponent<DisabledCollider>();
		(dc.MainObj, dc.obj) = (quit, new[] { Child(first, 0), Child(first, 1) });
		var d = c.gameObject.AddComponent<DeactiveSoundOrVFXOrVibration>();
		(d.BGObjects, d.VFXObjects) = (music, new[] { c.ClickSound });
	}

	void StartMenu()
	{
		Engine.Reset("Menu");
		Engine.AddScene("Menu", Menu);
		Engine.AddScene("Level1", () => Play.Make("Level1"));
		Menu();
		Play.Run(0.1f);
	}

	[Fact]
	public void M1_FirstMenuPlayAndOptions()
	{
		StartMenu();
		Play.Tap("OptionOnFirstMenu");
		Assert.True(menu.activeSelf && !first.activeSelf);
		Play.Escape();
		Play.Touch("PlayOnFirstMenu", TouchPhase.Began);
		Assert.Equal("play_click", Play.Sprite(Child(first, 0)));
		Assert.True(Play.Logged("sound click"));
		Assert.Equal("Menu", Scene);
		Play.Touch("PlayOnFirstMenu", TouchPhase.Ended);
		Assert.Equal("Level1", Scene);
	}

	[Fact]
	public void M2_MenuScreenButtons()
	{
		StartMenu();
		foreach (var (b, s) in new[] { ("About", about), ("Settings", settings), ("LeaderBoard", board) })
		{
			Play.Tap("OptionOnFirstMenu");
			Play.Tap(b);
			Assert.True(s.activeSelf && !menu.activeSelf);
			Play.Escape();
			Assert.True(first.activeSelf && !s.activeSelf);
		}
		Play.Tap("OptionOnFirstMenu");
		Play.Tap("RateUs");
		Assert.True(Play.Logged("open https://play.google.com/store/apps/details?id=com.Drarotec.SpaceCarnage"));
		Play.Tap("Home");
		Assert.True(first.activeSelf && !menu.activeSelf);
		foreach (var k in Powers) PlayerPrefs.SetInt(k, 1);
		Play.Tap("OptionOnFirstMenu");
		Play.Tap("Play");
		Assert.Equal("Level1", Scene);
		Assert.All(Powers, k => Assert.Equal(0, PlayerPrefs.GetInt(k)));
	}

	[Fact]
	public void M3_QuitPopUpBlocksButtonsUntilHalfASecondAfter()
	{
		StartMenu();
		Play.Escape();
		Assert.True(quit.activeSelf);
		Play.Tap("PlayOnFirstMenu");
		Assert.Empty(Engine.Log);
		Play.Tap("No");
		Assert.False(quit.activeSelf);
		Play.Tap("OptionOnFirstMenu");
		Assert.False(menu.activeSelf);
		Play.Run(0.5f);
		Play.Tap("OptionOnFirstMenu");
		Assert.True(menu.activeSelf);
		Play.Escape();
		Assert.True(first.activeSelf && !quit.activeSelf);
		Play.Escape();
		Play.Tap("Yes");
		Assert.True(Play.Logged("quit"));
	}

	[Fact]
	public void M4_SettingsSwitches()
	{
		StartMenu();
		Play.Tap("OptionOnFirstMenu");
		Play.Tap("Settings");
		Assert.All(Sw, k => Assert.Equal("on", Play.Sprite(GameObject.Find(k))));
		Play.Tap("BGSound");
		Play.Tap("VFXSound");
		Engine.Log.Clear();
		Play.Tap("Vibration");
		Assert.Empty(Engine.Log);
		Assert.All(Sw, k => Assert.Equal("off", Play.Sprite(GameObject.Find(k))));
		Assert.All(Sw, k => Assert.Equal(1, PlayerPrefs.GetInt(k)));
		Assert.False(music.GetComponent<AudioSource>().enabled);
		Play.Tap("BGSound");
		Assert.True(Play.Sprite(GameObject.Find("BGSound")) == "on" && PlayerPrefs.GetInt("BGSound") == 0);
		Assert.True(music.GetComponent<AudioSource>().enabled);
		Engine.LoadScene("Menu");
		Play.Run(0.1f);
		Assert.Equal(new[] { "on", "off", "off" }, Sw.Select((k, i) => Play.Sprite(Child(settings, i))));
	}

	void Level()
	{
		Cam();
		score = Play.Add<ScoreManager>("Score");
		score.ScoreText = Play.Add<tk2dTextMesh>("ScoreText");
		score.PlayerName = "Ace";
		Play.Add<ClickableObjects>("Clicks").Score = score;
		Play.Button("Retry", -2, 0);
		Play.Button("Home", 2, 0);
	}

	void Board()
	{
		lb = Play.Add<LeaderBoardManager>("Board");
		lb.PlayerScore = Enumerable.Range(0, 10).Select(i => Play.Add<tk2dTextMesh>("Row" + i)).ToArray();
	}

	[Fact]
	public void M5_LeavingAGameEntersTheLeaderBoard()
	{
		Engine.Reset("Level1");
		Engine.AddScene("Level1", Level);
		Engine.AddScene("Menu", Board);
		Level();
		Play.Run(0.1f);
		score.Score = 5;
		Play.Tap("Retry");
		Play.Run(0.1f);
		score.Score = 9;
		Play.Tap("Home");
		Play.Run(0.1f);
		Assert.Equal(new[] { "Ace - 9", "Ace - 5", "" }, lb.PlayerScore.Take(3).Select(t => t.text));
	}

	[Fact]
	public void M6_MessageFromHQUntilAnotherScreenOpens()
	{
		StartMenu();
		Play.Tap("OptionOnFirstMenu");
		Assert.True(msg.activeSelf);
		Play.Tap("About");
		Assert.False(msg.activeSelf);
		Play.Escape();
		Play.Run(0.1f);
		Assert.False(msg.activeSelf);
	}

	void Help()
	{
		Cam();
		var pages = Play.Make("Pages");
		string[] names = { "FirstScreen", "SecondScreen", "ThirdScreen" };
		for (int i = 0; i < 3; i++) Play.Make(names[i], 10 * i, 0, pages, typeof(BoxCollider)).tag = "Screens";
		swipe = Play.Add<SimpleSwipe>("Swipe");
		swipe.Screen = pages.transform;
		swipe.speed = 1;
		(swipe.Pos1, swipe.Pos2, swipe.Pos3) = (Play.Make("P1", -20).transform, Play.Make("P2", -10).transform, Play.Make("P3").transform);
		swipe.BottomBars = names.Select(n => Play.Add<tk2dSprite>("Dot")).ToArray();
		var check = Play.Add<CheckScreen>("CheckScreen");
		check.gameObject.AddComponent<BoxCollider>().isTrigger = true;
		check.MainScreen = swipe;
		c = Play.Add<ClickableObjects>("Clicks");
		c.QuitPopUp = quit = Scr("QuitPopUp", false, 4, "Yes", "No");
		c.gameObject.AddComponent<BackButtonFunctionality>().QuitPopUp = quit;
		Play.Button("Home", 6, 4);
	}

	void Swipe(float x0, float x1, float x, int dot)
	{
		Play.Touch(new Vector2(x0, -3), TouchPhase.Began);
		Play.Touch(new Vector2(x1, -3), TouchPhase.Moved);
		Play.Touch(new Vector2(x1, -3), TouchPhase.Ended);
		Play.Run(0.5f);
		Assert.Equal(x, swipe.Screen.position.x, 3);
		Assert.Equal(Enumerable.Range(0, 3).Select(i => i == dot ? "dot_fill" : "dot_empty"), swipe.BottomBars.Select(b => b.CurrentSprite.name));
	}

	[Fact]
	public void M7_HelpPagesSwipeWithDotsThenHome()
	{
		StartMenu();
		Engine.AddScene("HelpScreen", Help);
		Play.Tap("OptionOnFirstMenu");
		Play.Tap("Help");
		Assert.Equal("HelpScreen", Scene);
		Swipe(0, 0, 0, 0);
		Swipe(20, 0, -10, 1);
		Swipe(20, 0, -20, 2);
		Swipe(20, 0, -20, 2);
		Swipe(10, 0, -20, 2);
		Swipe(0, 20, -10, 1);
		Play.Escape();
		Assert.True(quit.activeSelf);
		Play.Tap("No");
		Play.Tap("Home");
		Assert.Equal("Menu", Scene);
		Assert.True(first.activeSelf);
	}

	[Fact]
	public void M8_ScreenKeptAwakeAt30Fps()
	{
		Play.Scene("Menu");
		Play.Add<AlwaysAwake>("Awake");
		Play.Run(0.1f);
		Assert.Equal(30, Application.targetFrameRate);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Application.targetFrameRate = -1;
		var d = Play.Add<DeactiveSoundOrVFXOrVibration>("Settings");
		(d.BGObjects, d.VFXObjects) = (Play.Sound("Music").gameObject, new GameObject[0]);
		Play.Run(0.1f);
		Assert.Equal(30, Application.targetFrameRate);
	}

	[Fact]
	public void TopTenStaysOrderedAndTenLong()
	{
		Engine.Reset("Level1");
		var s = Play.Add<ScoreManager>("Score");
		s.ScoreText = Play.Add<tk2dTextMesh>("ScoreText");
		int[] scores = { 5, 12, 3, 40, 7, 22, 1, 9, 30, 15, 18 };
		foreach (var v in scores)
		{
			s.PlayerName = "P" + v;
			s.Score = v;
			s.UpdateLeaderBoard();
		}
		var top = scores.OrderByDescending(v => v).Take(10).ToArray();
		Assert.Equal(top, Enumerable.Range(0, 10).Select(i => PlayerPrefs.GetInt(i + "HScore")));
		Assert.False(PlayerPrefs.HasKey("10HScore"));
		Board();
		Play.Run(0.1f);
		Assert.Equal(top.Select(v => $"P{v} - {v}"), lb.PlayerScore.Select(t => t.text));
	}

	[Fact]
	public void KeptSwitchesInALevelApply()
	{
		Play.Scene("Level1");
		foreach (var k in Sw) PlayerPrefs.SetInt(k, 1);
		var p = Play.Ship();
		var d = Play.Add<DeactiveSoundOrVFXOrVibration>("Settings");
		(d.BGObjects, d.VibrationObjects, d.VFXObjects) = (Play.Sound("Music").gameObject, p.gameObject, new[] { p.PlayerDieSoundHodler.gameObject });
		d.ToggleButtons = Sw.Select(n => Play.Add<tk2dSprite>(n)).ToArray();
		p.VibrationIsActive = true;
		Play.Run(0.1f);
		Assert.All(d.ToggleButtons, t => Assert.Equal("off", t.CurrentSprite.name));
		Assert.False(p.VibrationIsActive);
		p.gameObject.SendMessage("OnParticleCollision");
		Assert.Empty(Engine.Log);
		PlayerPrefs.SetInt("VFXSound", 0);
		PlayerPrefs.SetInt("Vibration", 0);
		Play.Run(0.1f);
		Assert.True(p.VibrationIsActive);
		p.gameObject.SendMessage("OnParticleCollision");
		Assert.Equal(new[] { "vibrate", "sound ShipHit" }, Engine.Log);
	}
}
