/*
 * Drives the menu scene with touches on named buttons and the escape key, and checks which screens
 * show, which scene is loaded, what is logged and what PlayerPrefs hold. Several tests call Start
 * again partway through to begin once more from the first menu.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Game
{
	/// <summary>
	/// Each name is a button, a sprite that reads on or off, and a PlayerPrefs key.
	/// </summary>
	static readonly string[] Switches = { "BGSound", "VFXSound", "Vibration" };
	/// <summary>
	/// Set to 1 before M2 starts so that the test can see Play set each one back to 0.
	/// </summary>
	static readonly string[] KeysThatPlayClears = { "ActivateSpeed", "ActivateMissile", "ActivateLaiser", "ActivateShield", "ActivateDouble", "ActivateTripple", "CurrentScore" };

	[Fact]
	public void M1_FirstMenuPlayShowsItsClickAndLoadsLevel1AndOptionsOpensTheMenuScreen()
	{
		Start("Menu");
		Touch("OptionOnFirstMenu");
		Assert.True(Shown("MenuScreen") && !Shown("FirstMenu"));
		Start("Menu");
		// A press alone shows the click sprite and logs the click but stays in Menu; only letting
		// go loads Level1.
		Touch("PlayOnFirstMenu", TouchPhase.Began);
		Assert.Equal("play_click", Sprite("PlayOnFirstMenu"));
		Assert.True(Logged("sound click"));
		Assert.Equal("Menu", Scene);
		Touch("PlayOnFirstMenu", TouchPhase.Ended);
		Assert.Equal("Level1", Scene);
	}

	[Fact]
	public void M2_MenuScreenButtonsOpenTheirScreensAndPlayStartsAfresh()
	{
		Start("Menu", false, KeysThatPlayClears);
		// About, Settings and LeaderBoard each open their screen in place of the menu screen, and
		// Home returns to the first menu.
		foreach (var (button, screen) in new[] { ("About", "AboutScreen"), ("Settings", "SettingScreen"), ("LeaderBoard", "LeaderBoardScreen") })
		{
			Touch("OptionOnFirstMenu");
			Touch(button);
			Assert.True(Shown(screen) && !Shown("MenuScreen"));
			Touch("Home");
			Assert.True(Shown("FirstMenu") && !Shown(screen));
		}
		Touch("OptionOnFirstMenu");
		Touch("RateUs");
		Assert.True(Logged("open https://play.google.com/store/apps/details?id=com.Drarotec.SpaceCarnage"));
		// Play loads Level1 and clears every key that was set to 1 at the start.
		Touch("Play");
		Assert.Equal("Level1", Scene);
		Assert.All(KeysThatPlayClears, key => Assert.Equal(0, PlayerPrefs.GetInt(key)));
		Start("Menu");
		Touch("OptionOnFirstMenu");
		Touch("Help");
		Assert.Equal("HelpScreen", Scene);
	}

	[Fact]
	public void M3_EscapeOpensTheQuitPopUpWhichHoldsTheButtonsUnderItUntilHalfASecondAfterIt()
	{
		Start("Menu");
		Player.Escape();
		Assert.True(Shown("QuitPopUp"));
		// While the pop-up shows, a touch on Play beneath it does nothing, not even the click
		// sound, so the log stays empty.
		Touch("PlayOnFirstMenu");
		Assert.Empty(Engine.Log);
		Touch("No");
		Assert.False(Shown("QuitPopUp"));
		// For half a second after No, buttons stay held: Options opens nothing until the 0.5
		// second wait has passed.
		Touch("OptionOnFirstMenu");
		Assert.False(Shown("MenuScreen"));
		Wait(0.5f);
		Touch("OptionOnFirstMenu");
		Assert.True(Shown("MenuScreen"));
		// Escape on the menu screen returns to the first menu; on the first menu it opens the
		// pop-up, where Yes quits.
		Player.Escape();
		Assert.True(Shown("FirstMenu") && !Shown("MenuScreen") && !Shown("QuitPopUp"));
		Player.Escape();
		Touch("Yes");
		Assert.True(Logged("quit"));
	}

	[Fact]
	public void M4_SettingsSwitchesAreKeptShownAgainAndApplied()
	{
		Start("Menu");
		Touch("OptionOnFirstMenu");
		Touch("Settings");
		Assert.All(Switches, name => Assert.Equal("on", Sprite(name)));
		// Each touch turns a switch off and stores 1 under its name; with BGSound off the music's
		// source is disabled.
		foreach (var name in Switches) Touch(name);
		Assert.All(Switches, name => Assert.Equal("off", Sprite(name)));
		Assert.All(Switches, name => Assert.Equal(1, PlayerPrefs.GetInt(name)));
		Assert.False(Find("Music").GetComponent<AudioSource>().enabled);
		// The log is cleared so the final empty check covers only the game that follows: the hit
		// at 17 seconds, which leaves health at 2, logs no sound or vibration.
		Engine.Log.Clear();
		Touch("Home");
		Touch("PlayOnFirstMenu");
		Wait(0.1f);
		Touch("Pause");
		Assert.All(Switches, name => Assert.Equal("off", Sprite(name)));
		Assert.False(Find("Music").GetComponent<AudioSource>().enabled);
		// Turning BGSound back on in the pause screen enables the music on Resume, and the menu
		// later shows on, off, off.
		Touch("BGSound");
		Touch("Resume");
		Assert.True(Find("Music").GetComponent<AudioSource>().enabled);
		Wait(17);
		Assert.Equal("2", Text("Health"));
		Assert.Empty(Engine.Log);
		Touch("Pause");
		Touch("Home");
		Touch("OptionOnFirstMenu");
		Touch("Settings");
		Assert.Equal(new[] { "on", "off", "off" }, Switches.Select(Sprite));
	}

	[Fact]
	public void M5_LeavingAGameWithRetryOrHomeEntersItsScoreInTheLeaderBoard()
	{
		// One kill, then Retry, then another kill leaving the score at 2, then Home: both left
		// games are on the board, highest first, and rank 3 is blank.
		Start("Level1");
		Wait(4.9f);
		Touch("Fire");
		Wait(1.2f);
		Touch("Pause");
		Touch("Retry");
		Wait(4.9f);
		Touch("Fire");
		Wait(1.2f);
		Assert.Equal("2", Text("Score"));
		Touch("Pause");
		Touch("Home");
		Touch("OptionOnFirstMenu");
		Touch("LeaderBoard");
		Wait(0.1f);
		Assert.Equal(new[] { "Pilot - 2", "Pilot - 1", "" }, new[] { "Rank1", "Rank2", "Rank3" }.Select(Text));
	}

	[Fact]
	public void LeaderBoardKeepsTheTopTenInOrder()
	{
		Start("Level1");
		var score = Find("Main Camera").GetComponent<ScoreManager>();
		// Twelve scores with 22 twice; the board should list 40, 30, 22, 22, 18, 15, 12, 9, 7, 5,
		// so 3 and 1 drop off.
		int[] scores = { 5, 12, 3, 40, 7, 22, 1, 9, 30, 15, 18, 22 };
		foreach (var value in scores)
		{
			score.PlayerName = "P" + value;
			score.Score = value;
			score.UpdateLeaderBoard();
		}
		// Loads Menu directly rather than through Start, whose engine reset would clear the saved
		// board.
		Engine.LoadScene("Menu");
		Touch("OptionOnFirstMenu");
		Touch("LeaderBoard");
		Wait(0.1f);
		Assert.Equal(scores.OrderByDescending(value => value).Take(10).Select(value => $"P{value} - {value}"), Enumerable.Range(1, 10).Select(rank => Text("Rank" + rank)));
	}

	[Fact]
	public void M6_TheMessageFromHQShowsUntilAnotherScreenOpens()
	{
		Start("Menu");
		Touch("OptionOnFirstMenu");
		Assert.True(Shown("MessageFromHQ"));
		Touch("About");
		Assert.False(Shown("MessageFromHQ"));
		Touch("Home");
		Assert.False(Shown("MessageFromHQ"));
	}

	/// <summary>
	/// The three page dots' sprite names joined with spaces, such as "dot_fill dot_empty
	/// dot_empty".
	/// </summary>
	static string Dots => string.Join(" ", new[] { "Dot1", "Dot2", "Dot3" }.Select(Sprite));

	[Fact]
	public void M7_ASwipePagesThroughTheHelpWithItsDotsAndHomeGoesToTheMenu()
	{
		Start("Menu");
		Touch("OptionOnFirstMenu");
		Touch("Help");
		Assert.Equal("dot_fill dot_empty dot_empty", Dots);
		// A swipe of -1 moves one page on and 1 one page back; a third -1 on page 3 stays there.
		// Pages sits at x 10 - 10 × page: -10 on page 2, -20 on page 3.
		foreach (var (direction, pageInView) in new[] { (-1, 2), (-1, 3), (-1, 3), (1, 2) })
		{
			Player.Swipe(direction);
			Wait(0.5f);
			Assert.Equal(10 - 10 * pageInView, Position("Pages").x, 3);
			Assert.Equal(string.Join(" ", Enumerable.Range(1, 3).Select(dot => dot == pageInView ? "dot_fill" : "dot_empty")), Dots);
		}
		// Escape on the help opens the quit pop-up; after No, Home returns to the Menu scene.
		Player.Escape();
		Assert.True(Shown("QuitPopUp"));
		Touch("No");
		Touch("Home");
		Assert.Equal("Menu", Scene);
	}

	[Fact]
	public void M8_TheGameKeepsTheScreenAwakeAt30FramesASecond()
	{
		Start("Menu");
		Assert.Equal(30, Application.targetFrameRate);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Start("Level1");
		Assert.Equal(30, Application.targetFrameRate);
	}
}
