using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The tests' one helper: a fresh run of the example's scenes, the player's touches on named buttons, and what the
// player sees. Each test ends with no script having thrown.
public abstract class Game : IDisposable
{
	// Starts the named scene as the example does, after a fresh start of the engine with the given saved keys set to 1.
	protected static void Start(string scene, bool atBoss = false, params string[] saved)
	{
		// The saved keys are set after the reset, so the reset cannot undo them, and before the
		// load, so the scene reads them when it starts.
		Engine.Reset();
		foreach (var key in saved) PlayerPrefs.SetInt(key, 1);
		Scenes.Register(atBoss);
		Engine.LoadScene(scene);
		// The clock is read after the load, so WaitUntilSecond counts from the scene's start; the
		// 0.1 s wait below already counts towards that.
		startedAt = Time.time;
		Wait(0.1f);
	}

	/// <summary>
	/// This is shared by every test, which holds only because the assembly attribute above turns
	/// off parallel tests.
	/// </summary>
	static float startedAt;

	// Lets time pass until the scene has played the given seconds of its own time.
	protected static void WaitUntilSecond(float second)
	{
		while (Time.time - startedAt < second) Engine.Frame(1 / 30f);
	}

	// A finger on the named button, which must be on screen: pressed and let go, or the phases given.
	protected static void Touch(string button, params TouchPhase[] phases) => Assert.True(Player.Touch(button, phases), button + " is not on screen");

	protected static void Wait(float seconds) => Player.Wait(seconds);
	protected static GameObject Find(string name) => GameObject.Find(name);
	protected static bool Shown(string name) => GameObject.Find(name) != null;
	protected static string Sprite(string name) => GameObject.Find(name).GetComponent<tk2dSprite>().CurrentSprite.name;
	protected static string Text(string name) => GameObject.Find(name).GetComponent<tk2dTextMesh>().text;
	protected static Vector3 Position(string name) => GameObject.Find(name).transform.position;
	protected static string Scene => SceneManager.GetActiveScene().name;
	protected static bool Logged(string entry) => Engine.Log.Contains(entry);
	protected static int Health(string name) => GameObject.Find(name).GetComponent<HealthClass>().TotalHealth;
	protected static GameObject[] Tagged(string tag) => GameObject.FindGameObjectsWithTag(tag);

	// Pushes the stick up or down until the ship, at its first speed, has flown the distance.
	protected static void FlyVertically(float distance)
	{
		Player.Stick(0, Math.Sign(distance));
		// The ship's first speed is 3 units a second, so a distance of 1.5 waits 0.5 s.
		Wait(Math.Abs(distance) / 3);
		Player.Stick(0, 0);
	}

	protected static void FireShotsAFifthOfASecondApart(int shots)
	{
		for (int shot = 0; shot < shots; shot++)
		{
			Touch("Fire");
			Wait(0.2f);
		}
	}

	// Shoots the three of a Level1 squad as they fly in: the middle one, the upper, then the lower; the ship ends where
	// it began.
	protected static void ShootDownTheSquad()
	{
		Touch("Fire");
		FlyVertically(1.5f);
		Touch("Fire");
		FlyVertically(-3);
		Touch("Fire");
		FlyVertically(1.5f);
	}

	/// <summary>
	/// Runs after every test, so a script error fails the test even when its asserts pass.
	/// </summary>
	public void Dispose() => Assert.Empty(Engine.Errors);
}
