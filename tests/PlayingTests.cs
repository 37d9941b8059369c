/*
 * Plays the ship's controls in a running level: flying with the stick, firing, scoring kills,
 * power-up boxes, hits and game over, pausing, and carrying progress into the next level.
 * Power-ups are started by passing their saved keys to Start, which sets each to 1 before the
 * scene loads.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayingTests : Game
{
	/// <summary>
	/// Box names, each both a button and a sprite; Speed is the one lit by the first picked-up
	/// power-up.
	/// </summary>
	static readonly string[] Boxes = { "Speed", "Missile", "Laser", "Double", "Shield", "Triple" };

	[Fact]
	public void P1_TheJoystickFliesTheShipWithinItsLimitsShowingHowItFlies()
	{
		Start("Level1");
		// At 3 units a second the ship is 1.5 up after half a second; another second would take it
		// to 4.5, but it stops at the 3.5 limit.
		Player.Stick(0, 1);
		Wait(0.5f);
		Assert.Equal(1.5f, Position("Ship").y, 3);
		Assert.Equal("PlaneGoUp", Sprite("Ship"));
		Assert.True(Shown("UpFlame") && !Shown("Flame") && !Shown("DownFlame"));
		Wait(1);
		Assert.Equal(3.5f, Position("Ship").y, 3);
		// Three seconds down-left reach the corner at (-8, -3.5).
		Player.Stick(-1, -1);
		Wait(3);
		Assert.Equal("PlaneGoDown", Sprite("Ship"));
		Assert.True(Shown("DownFlame") && !Shown("UpFlame"));
		Assert.Equal(new Vector3(-8, -3.5f, 0), Position("Ship"));
		// Half a second right moves the ship from -8 to -6.5, at 3 units a second.
		Player.Stick(1, 0);
		Wait(0.5f);
		Assert.Equal("PlaneSide", Sprite("Ship"));
		Assert.True(Shown("Flame") && !Shown("DownFlame"));
		Assert.Equal(-6.5f, Position("Ship").x, 3);
		// In Level2 the upper limit is 2.4; 1.5 seconds up would otherwise reach 4.5.
		Start("Level2");
		Player.Stick(0, 1);
		Wait(1.5f);
		Assert.Equal(2.4f, Position("Ship").y, 3);
	}

	[Fact]
	public void P2_FireShootsLasersAndAMissileThatSlidesAlongTheWallAndTheHelperShipsFireToo()
	{
		// With triple saved, one Fire gives four lasers and puts the lower helper at (-6, -1).
		Start("Level5", false, "ActivateMissile", "ActivateLaiser", "ActivateTripple");
		Touch("Fire");
		Wait(0.1f);
		Assert.True(Logged("sound shot") && Logged("sound missile"));
		Assert.Equal(new Vector3(-6, -1, 0), Position("LowerHelper"));
		var lasers = Tagged("PlayerBullet");
		Assert.Equal(4, lasers.Length);
		Assert.All(lasers, laser => Assert.Equal("laser", laser.GetComponent<tk2dSprite>().CurrentSprite.name));
		var missile = Tagged("PlayerMissile")[0];
		// After a second all lasers are past x 5, and the missile is below -3.8; over the next 0.3
		// seconds it keeps that height while moving more than 1 unit right.
		Wait(1);
		Assert.All(lasers, laser => Assert.True(laser.transform.position.x > 5));
		var sliding = missile.transform.position;
		Assert.True(sliding.y < -3.8f);
		Wait(0.3f);
		Assert.Equal(sliding.y, missile.transform.position.y, 3);
		Assert.True(missile.transform.position.x > sliding.x + 1);
	}

	[Fact]
	public void P3_ShotsKillASquadForScoreWithExplosionsAndItDropsAPowerUp()
	{
		Start("Level1");
		Wait(4.9f);
		// The first kill scores 1 with an explosion and drops no power-up; the explosion is gone
		// 1.5 seconds later.
		Touch("Fire");
		Wait(1.1f);
		Assert.Equal("1", Text("Score"));
		Assert.True(Logged("sound explosion") && Shown("Explosion"));
		Assert.False(Shown("PowerUp"));
		Wait(1.5f);
		Assert.False(Shown("Explosion"));
		// Shots at 1.5 and at -1.5 kill the other two, for a score of 3, saved as CurrentScore,
		// and a power-up at the height of the last kill.
		FlyVertically(1.5f);
		Touch("Fire");
		FlyVertically(-3);
		Touch("Fire");
		Wait(1);
		Assert.Equal("3", Text("Score"));
		Assert.Equal(-1.5f, Position("PowerUp").y, 3);
		Assert.Equal(3, PlayerPrefs.GetInt("CurrentScore"));
	}

	[Fact]
	public void P4_APickedUpPowerUpLightsTheNextBoxAndTappingTheLitBoxStartsIt()
	{
		Start("Level1");
		Wait(4.9f);
		// The squad ends with the ship at 0; flying to -1.5 and waiting collects its power-up.
		ShootDownTheSquad();
		FlyVertically(-1.5f);
		Wait(4.5f);
		Assert.True(Logged("sound power-up"));
		Assert.Equal(new[] { "blue_box", "white_box", "white_box", "white_box", "white_box", "white_box" }, Boxes.Select(Sprite));
		// Touching the unlit Missile box leaves its label; touching the lit Speed box clears its
		// label, plays its sound and saves ActivateSpeed.
		Touch("Missile");
		Assert.Equal("MISSILE", Text("MissileText"));
		Touch("Speed");
		Assert.True(Logged("sound power on"));
		Assert.Equal("", Text("SpeedText"));
		Assert.Equal(1, PlayerPrefs.GetInt("ActivateSpeed"));
		// From -1.5 the stick is held 0.5 seconds and the ship reaches 1.5, so it covers 3 units:
		// twice its first speed.
		FlyVertically(1.5f);
		Assert.Equal(1.5f, Position("Ship").y, 3);
	}

	[Fact]
	public void P4_TheShieldProtectsUntilItClosesAndTripleBringsDouble()
	{
		Start("Level1", false, "ActivateShield", "ActivateTripple");
		Assert.True(Shown("ShieldBubble") && Shown("UpperHelper") && Shown("LowerHelper"));
		Assert.Equal("", Text("DoubleText") + Text("TripleText"));
		// Flying right for 7.5 seconds, health stays 3 behind the shield; 2.6 seconds later the
		// shield has closed and its key is cleared.
		Player.Stick(1, 0);
		Wait(7.5f);
		Assert.Equal("3", Text("Health"));
		Wait(2.6f);
		Assert.False(Shown("ShieldBubble"));
		Assert.Equal(0, PlayerPrefs.GetInt("ActivateShield"));
	}

	[Fact]
	public void P5_AHitCostsHealthAndPowerUpsAndBlinksTheShipThenTheLastHealthEndsTheGame()
	{
		Start("Level1", false, "ActivateMissile", "ActivateSpeed");
		// Left alone the ship is hit by 17 seconds: health 2, and the missile is lost, its label
		// back and its key cleared.
		Wait(17);
		Assert.Equal("2", Text("Health"));
		Assert.True(Logged("vibrate") && Logged("sound ship hit"));
		Assert.Equal("MISSILE", Text("MissileText"));
		Assert.Equal(0, PlayerPrefs.GetInt("ActivateMissile"));
		Player.Stick(0, -1);
		int blinks = 0;
		// Counts blinks frame by frame while the ship's collider is off: each change from visible
		// to alpha 0 counts once.
		for (bool seeThrough = false; !Find("Ship").GetComponent<BoxCollider2D>().enabled; Engine.Frame(1 / 30f))
		{
			bool now = Find("Ship").GetComponent<tk2dSprite>().color.a == 0;
			if (now && !seeThrough) blinks++;
			seeThrough = now;
		}
		Assert.Equal(3, blinks);
		Player.Stick(0, 0);
		// After the hit one unit takes the time for the first speed, so speed is lost too.
		var low = Position("Ship").y;
		FlyVertically(1);
		Assert.Equal(low + 1, Position("Ship").y, 3);
		// Allows at most 600 frames, 20 seconds, for the game to end; game over slows time to 0.2
		// and escape does not pause.
		for (int frame = 0; frame < 600 && !Shown("GameOverScreen"); frame++) Engine.Frame(1 / 30f);
		Assert.True(Shown("GameOverScreen") && Shown("ShipExplosion"));
		Assert.False(Shown("Ship") || Shown("Fire") || Shown("Pause"));
		Assert.Equal(0.2f, Time.timeScale);
		Player.Escape();
		Assert.False(Shown("PauseScreen"));
		// Retry restores normal time; one particle collision then leaves the ship's health at 2.
		Touch("Retry");
		Assert.Equal("Level1", Scene);
		Assert.Equal(1, Time.timeScale);
		Wait(0.1f);
		Find("Ship").SendMessage("OnParticleCollision");
		Assert.Equal(2, Health("Ship"));
	}

	[Fact]
	public void P6_PauseOrEscapeStopsTimeUntilResume()
	{
		Start("Level1");
		Touch("Pause");
		Assert.True(Shown("PauseScreen") && !Shown("Fire") && !Shown("Pause") && Logged("sound click"));
		// While paused the held stick moves nothing; after Resume a second of it takes the ship
		// above 2.
		Player.Stick(0, 1);
		Wait(1);
		Assert.Equal(0, Position("Ship").y);
		Touch("Resume");
		Assert.True(!Shown("PauseScreen") && Shown("Fire") && Shown("Pause"));
		Wait(1);
		Assert.True(Position("Ship").y > 2);
		Player.Escape();
		Assert.True(Shown("PauseScreen"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void P7_NextLevelKeepsTheScoreAndTheStartedPowerUps()
	{
		// At Level3's boss with missile saved, the complete screen ignores escape, and NextLevel
		// carries the nonzero score into Level4 with the missile label still empty.
		Start("Level3", true, "ActivateMissile");
		Touch("Fire");
		FlyVertically(1.5f);
		FireShotsAFifthOfASecondApart(7);
		Wait(3);
		Assert.True(Shown("LevelCompleteScreen"));
		Player.Escape();
		Assert.False(Shown("PauseScreen"));
		var score = Text("Score");
		Assert.NotEqual("0", score);
		Touch("NextLevel");
		Wait(0.1f);
		Assert.Equal("Level4", Scene);
		Assert.Equal(score, Text("Score"));
		Assert.Equal("", Text("MissileText"));
	}
}
