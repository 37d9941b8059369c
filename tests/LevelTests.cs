/*
 * Plays each level scene along its own timeline through the Game helpers and checks, at chosen
 * seconds of scene time, where waves, bosses and obstacles are and what they show. Most tests
 * start a scene, let time run to a set second with WaitUntilSecond, act through the stick and the
 * Fire button, and then assert on found objects, sprites, texts, health and the engine log. Tests
 * that reach a boss pass Start's atBoss flag, and some call Start a second time to cover a level's
 * opening and its boss in one run.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Game
{
	/// <summary>
	/// Counts only objects active in the hierarchy, so objects that were put away are left out;
	/// unlike Find, which returns one object, it counts every copy that shares the name.
	/// </summary>
	static int Count(string name) => Engine.Objects.Count(o => o.name == name && o.activeInHierarchy);

	[Fact]
	public void L1_WavesComeAtTheirTimesFlyStraightThenAtTheShipAndArePutAwayWhenTheyLeave()
	{
		Start("Level1");
		// Just before the first wave there is no Enemy_1 yet, while the star background's texture
		// offset has already moved on.
		WaitUntilSecond(4.8f);
		Assert.Empty(Tagged("Enemy_1"));
		Assert.True(Find("Stars").GetComponent<MoveTexture>().Bg.mainTextureOffset.x > 0);
		WaitUntilSecond(5.2f);
		// The squad is kept in an array because Tagged finds only active objects, and later checks
		// must still reach these same enemies once they have been put away.
		var squad = Tagged("Enemy_1");
		Assert.Equal(new[] { -1.5f, 0, 1.5f }, squad.Select(enemy => enemy.transform.position.y).OrderBy(y => y));
		Assert.All(squad, enemy => Assert.True(enemy.transform.position.x > 9));
		var asteroid = Position("Asteroid").x;
		// By 9.8 seconds the squad has flown straight left past x 1 at unchanged heights, and the
		// asteroid has moved more than 8 units left.
		WaitUntilSecond(9.8f);
		Assert.Equal(new[] { -1.5f, 0, 1.5f }, squad.Select(enemy => enemy.transform.position.y).OrderBy(y => y));
		Assert.All(squad, enemy => Assert.True(enemy.transform.position.x < 1));
		Assert.True(Position("Asteroid").x < asteroid - 8 && Shown("Rock") && Shown("Tree"));
		WaitUntilSecond(12);
		// By 12 seconds they have turned toward the ship, which stays at height 0 here, so the
		// outer two have closed in from 1.5 to under 1.3.
		Assert.All(squad, enemy => Assert.True(System.Math.Abs(enemy.transform.position.y) < 1.3f));
		// Nothing shoots them, so by 19 seconds the game over screen shows and the squad is still
		// active; by 22 the kept references read inactive.
		WaitUntilSecond(19);
		Assert.True(Shown("GameOverScreen"));
		Assert.All(squad, enemy => Assert.True(enemy.activeSelf));
		WaitUntilSecond(22);
		Assert.All(squad, enemy => Assert.False(enemy.activeSelf));
	}

	[Fact]
	public void ShotDownSquadsComeBack25SecondsAfterTheWavesBeginAndEnemy2FollowsTheShipsHeight()
	{
		Start("Level1");
		// Two squads are shot down, six enemies in all, which is the count that comes back.
		WaitUntilSecond(4.9f);
		ShootDownTheSquad();
		Wait(1.5f);
		ShootDownTheSquad();
		// None is back at 25.9 seconds and all six are back at 26.4.
		WaitUntilSecond(25.9f);
		Assert.Empty(Tagged("Enemy_1"));
		WaitUntilSecond(26.4f);
		Assert.Equal(6, Tagged("Enemy_1").Length);
		// Enemy_2 begins above 2 and by 28.5 seconds is at 0, the height the ship ends at, since
		// each ShootDownTheSquad returns the ship to where it began.
		Assert.True(Position("Enemy_2").y > 2);
		WaitUntilSecond(28.5f);
		Assert.Equal(0, Position("Enemy_2").y, 3);
	}

	[Fact]
	public void L2_Level1BossComesWithItsMusicItsMinionsShootAndDieThenItIsBeaten()
	{
		// At the boss, Level1 shows the boss music in place of the level music, and the asteroid,
		// grass, obstacle and first-wave generators are disabled.
		Start("Level1", true);
		Assert.True(Shown("Boss") && Shown("BossMusic") && !Shown("Music"));
		Assert.False(Find("Asteroids").GetComponent<AsteroidsGenerator>().enabled || Find("Grass").GetComponent<GenerateGrass>().enabled);
		Assert.False(Find("Obstacles").GetComponent<EnvGenerator>().enabled || Find("Wave1").GetComponent<Enemy1Generator>().enabled);
		Wait(2);
		Assert.True(Find("Stars").GetComponent<MoveTexture>().Speed < 0.05f);
		WaitUntilSecond(10);
		Assert.All(Tagged("Minnion"), minion => Assert.Equal(3, minion.transform.position.x, 3));
		// A shot from one unit up; a second later the boss's health reads 5.
		FlyVertically(1);
		Touch("Fire");
		Wait(1);
		Assert.Equal(5, Health("Boss"));
		FlyVertically(-1);
		WaitUntilSecond(12.1f);
		// FlyVertically takes the difference from the ship's current height: from 0 to 2 it flies
		// 2 units up in 2/3 of a second, then 3.5 down for -1.5, with three shots at each height.
		foreach (var height in new[] { 0, 2, -1.5f })
		{
			FlyVertically(height - Position("Ship").y);
			for (int shot = 0; shot < 3; shot++) Touch("Fire");
		}
		Wait(1);
		Assert.Empty(Tagged("Minnion"));
		Assert.True(Logged("sound minion hit") && Logged("sound enemy shot") && Logged("sound shot down"));
		// Eight shots 0.2 seconds apart take the boss's health to zero or below; its bullets are
		// gone at once, and 1.5 seconds later the complete screen shows in its place.
		FireShotsAFifthOfASecondApart(8);
		Assert.True(Health("Boss") <= 0 && Logged("sound boss hit"));
		Assert.Empty(Tagged("Enemy_Bullet"));
		Wait(1.5f);
		Assert.True(Shown("LevelCompleteScreen") && !Shown("Boss") && Logged("sound boss blast"));
		Touch("NextLevel");
		Assert.Equal("Level2", Scene);
	}

	[Fact]
	public void L3_Level2DragonsThrowFireballsAndTheBossFacesDashAtTheShipUntilItIsBeaten()
	{
		Start("Level2");
		// At 7.1 seconds the dragon shows sprite A with the fireball as its child; a second later
		// it shows B.
		WaitUntilSecond(7.1f);
		Assert.Equal("2_enemy_A", Sprite("Dragon"));
		var fireBall = Find("FireBall");
		Assert.Equal(Find("Dragon").transform, fireBall.transform.parent);
		Wait(1);
		Assert.Equal("2_enemy_B", Sprite("Dragon"));
		// 0.8 seconds after B the ball has been let go and has fallen more than a unit below the
		// dragon, and half a second later the dragon is back to A.
		Wait(0.8f);
		Assert.Null(fireBall.transform.parent);
		Assert.True(fireBall.transform.position.y < Position("Dragon").y - 1);
		Wait(0.5f);
		Assert.Equal("2_enemy_A", Sprite("Dragon"));
		// One shot, given 1.5 seconds to land, scores 1.
		Touch("Fire");
		Wait(1.5f);
		Assert.Equal("1", Text("Score"));
		// The same level restarted at its boss: the boss is not in at 33.7 seconds and is in at
		// 34.3.
		Start("Level2", true);
		WaitUntilSecond(33.7f);
		Assert.False(Shown("Boss"));
		WaitUntilSecond(34.3f);
		Assert.True(Shown("Boss"));
		Wait(2);
		// Two seconds after it comes, the face is half see-through at x 5; 1.5 seconds later it
		// shows its full sprite and has dashed left past x 4.
		var face = Find("BossFace");
		Assert.Equal(0.5f, face.GetComponent<tk2dSprite>().color.a);
		Assert.Equal(5, face.transform.position.x, 3);
		Wait(1.5f);
		Assert.Equal("boss_level2", face.GetComponent<tk2dSprite>().CurrentSprite.name);
		Assert.True(face.transform.position.x < 4);
		FireShotsAFifthOfASecondApart(8);
		Assert.Empty(Tagged("EnemyLevel2"));
		Wait(1.5f);
		Assert.True(Shown("LevelCompleteScreen") && !Shown("Boss"));
		Touch("NextLevel");
		Assert.Equal("Level3", Scene);
	}

	[Fact]
	public void L4_Level3BubblesDriftAndTurnTheFirstBreaksIntoMiniBubblesMushroomsBreakAndTheBossComesAt140Seconds()
	{
		Start("Level3");
		// At 3.1 seconds the holder is at x 6 with its first circle collider off, and 0.6 seconds
		// later that collider is on.
		WaitUntilSecond(3.1f);
		var holder = Find("BubbleHolder");
		Assert.Equal(6, holder.transform.position.x, 3);
		Assert.False(holder.GetComponentsInChildren<CircleCollider2D>()[0].enabled);
		Wait(0.6f);
		Assert.True(holder.GetComponentsInChildren<CircleCollider2D>()[0].enabled);
		// Samples the holder's height every 0.2 seconds for 8 seconds; a lowest sample strictly
		// inside the series shows it went down and then back up, not only one way.
		var heights = Enumerable.Range(0, 40).Select(step => { Wait(0.2f); return holder.transform.position.y; }).ToArray();
		int lowest = System.Array.IndexOf(heights, heights.Min());
		Assert.True(lowest > 0 && lowest < heights.Length - 1);
		// One shot breaks the first bubble into three mini bubbles, a second removes one of them,
		// and the two hits score 2.
		Touch("Fire");
		Wait(1.3f);
		Assert.False(Shown("FirstBubble"));
		Assert.Equal(3, Count("MiniBubble"));
		Touch("Fire");
		Wait(1);
		Assert.Equal(2, Count("MiniBubble"));
		Assert.Equal("2", Text("Score"));
		// From 0 the ship flies 3.5 units down; three shots there switch the mushroom's sprite,
		// hide its first child and log its blast.
		FlyVertically(-3.5f);
		for (int shot = 0; shot < 3; shot++) Touch("Fire");
		Wait(1);
		Assert.Equal("mashroom_break", Sprite("Mushroom_1"));
		Assert.False(Find("Mushroom_1").transform.GetChild(0).gameObject.activeSelf);
		Assert.True(Logged("sound mushroom blast"));
		// The boss comes between 139.8 and 140.2 seconds of scene time.
		WaitUntilSecond(139.8f);
		Assert.False(Shown("Boss"));
		WaitUntilSecond(140.2f);
		Assert.True(Shown("Boss"));
	}

	[Fact]
	public void L5_Level4BossShieldsFiresMiniBubblesBlowsBigBubblesStrikesAndIsHurtOnlyWithBothHandsOpen()
	{
		Start("Level4", true);
		Assert.True(Shown("Boss") && Shown("BossShield"));
		// After flying 3 down the hand is left of x 2, and at 3.9 seconds the ship flies back up.
		FlyVertically(-3);
		Assert.True(Position("Hand").x < 2);
		WaitUntilSecond(3.9f);
		FlyVertically(3);
		// By 6.2 seconds the shield is down and the hand shows boss_handle_A; after one shot
		// health reads 5 and a mini bubble has been fired.
		WaitUntilSecond(6.2f);
		Assert.False(Shown("BossShield"));
		Assert.Equal("boss_handle_A", Sprite("Hand"));
		Touch("Fire");
		Wait(1);
		Assert.Equal(5, Health("Boss"));
		Assert.True(Shown("MiniBubble") && Logged("sound enemy shot"));
		// A shot at 7.6 seconds, with the hand now showing boss_handle_A1, takes health to 4.
		WaitUntilSecond(7.6f);
		Touch("Fire");
		Wait(1);
		Assert.Equal("boss_handle_A1", Sprite("Hand"));
		Assert.Equal(4, Health("Boss"));
		// The shield is back at 9.5 seconds and a big bubble is out at 11.3; seven shots bring the
		// destroy sprite 0.8 seconds on and the complete screen a second after.
		WaitUntilSecond(9.5f);
		Assert.True(Shown("BossShield"));
		WaitUntilSecond(11.3f);
		Assert.True(Shown("BigBubble"));
		FireShotsAFifthOfASecondApart(7);
		Wait(0.8f);
		Assert.Equal("5_destroy", Sprite("Boss"));
		Wait(1);
		Assert.True(Shown("LevelCompleteScreen") && !Shown("Boss"));
		Touch("NextLevel");
		Assert.Equal("Level5", Scene);
	}

	[Fact]
	public void L6_Level5ObstaclesComeAFewAtATimeTheBallBouncesAndTheBossStopsTheWallsAndStays()
	{
		Start("Level5");
		// The ball starts moving up at 3 and, a second after 2.2 seconds, moves down at 3.
		Assert.Equal(3, Find("Ball").GetComponent<Rigidbody2D>().velocity.y, 3);
		WaitUntilSecond(2.2f);
		// One block is out at 2.2 seconds at height 2, 0 or -2; there are three by 7 seconds and
		// still three at 9.
		Assert.Equal(1, Count("Block"));
		Assert.Contains(Position("Block").y, new[] { 2f, 0, -2f });
		Wait(1);
		Assert.Equal(-3, Find("Ball").GetComponent<Rigidbody2D>().velocity.y, 3);
		WaitUntilSecond(7);
		Assert.Equal(3, Count("Block"));
		WaitUntilSecond(9);
		Assert.Equal(3, Count("Block"));
		// At the boss there is no wall and the asteroid generator is off; the boss's line runs
		// from (5.5, 1) to (3, 3).
		Start("Level5", true);
		Assert.True(Shown("Boss"));
		Assert.False(Shown("Wall") || Find("Asteroids").GetComponent<AsteroidsGenerator>().enabled);
		var arm = Find("Boss").GetComponent<LineRenderer>();
		Assert.Equal(new[] { new Vector3(5.5f, 1, 0), new Vector3(3, 3, 0) }, arm.positions);
		// Six shots and 1.5 seconds bring the complete screen while the boss stays shown.
		FireShotsAFifthOfASecondApart(6);
		Wait(1.5f);
		Assert.True(Shown("LevelCompleteScreen") && Shown("Boss"));
	}

	[Fact]
	public void TurretsShootUntilTheMissileKnocksThemOutAndShootAgainWhenTheirObstacleIsSentAgain()
	{
		Start("Level4", false, "ActivateMissile");
		// Engine.Objects is searched because the turret may be inactive, and Find would not return
		// it then.
		var turret = Engine.Objects.First(o => o.name == "Turret").GetComponent<Level4SHootBullets>();
		Player.Stick(-1, 1);
		WaitUntilSecond(6.5f);
		Player.Stick(0, 0);
		Assert.True(Shown("TurretShot"));
		// Fires every 0.3 seconds, at most 30 shots or 9 seconds, and stops as soon as the
		// turret's StopMissileShooting is set.
		for (int shot = 0; shot < 30 && !turret.StopMissileShooting; shot++)
		{
			Touch("Fire");
			Wait(0.3f);
		}
		Assert.True(turret.StopMissileShooting);
		// By 16 seconds the turret is inactive; by 29 it is active again with StopMissileShooting
		// cleared.
		WaitUntilSecond(16);
		Assert.False(turret.gameObject.activeInHierarchy);
		WaitUntilSecond(29);
		Assert.True(turret.gameObject.activeInHierarchy);
		Assert.False(turret.StopMissileShooting);
	}

	[Fact]
	public void TheLeftEdgePutsObstaclesAwayOnlyInLevel4()
	{
		// In Level5 a block is still active left of x -11 at 12.8 seconds, while in Level4 at 15
		// seconds no active Rock is left of -10.6.
		Start("Level5");
		WaitUntilSecond(12.8f);
		Assert.Contains(Engine.Objects, o => o.name == "Block" && o.activeInHierarchy && o.transform.position.x < -11);
		Start("Level4");
		WaitUntilSecond(15);
		Assert.True(Engine.Objects.Where(o => o.name == "Rock").All(o => !o.activeInHierarchy || o.transform.position.x > -10.6f));
	}
}
