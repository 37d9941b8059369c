// Plays Unity's part for Space Carnage through the stand-in engine in stubs/: it registers every scene the game loads
// (Scenes.cs), starts at the Menu or at the scene named, reads the player's input from standard input a line at a
// time, runs the frames and prints what the player would see change. It holds no game rule.
//   touch NAME, press NAME, release NAME   a finger on a named button (touch: press, then release)
//   swipe left, swipe right                a finger dragged across the screen
//   stick X Y                              push the joystick (-1 to 1 each way) until it is pushed again
//   escape                                 the back key
//   wait SECONDS                           let time pass
// Started with a scene's name, it starts there; with the word "boss", each level starts at its boss, through the
// game's own ForTesting switch (alone, it starts Level1 there). It ends when the game quits or the input ends.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
    static void Main(string[] args)
    {
        bool atBoss = args.Contains("boss");
        Scenes.Register(atBoss);
        Engine.LoadScene(args.FirstOrDefault(a => a != "boss") ?? (atBoss ? "Level1" : "Menu"));
        var seen = new Dictionary<string, string>();
        for (var line = ""; line != null; line = Console.ReadLine())
        {
            var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            int logged = Engine.Log.Count;
            switch (word.FirstOrDefault())
            {
                case "touch": Touch(word[1]); break;
                case "press": Touch(word[1], TouchPhase.Began); break;
                case "release": Touch(word[1], TouchPhase.Ended); break;
                case "swipe": Player.Swipe(word[1] == "left" ? -1 : 1); break;
                case "stick": Player.Stick(Number(word[1]), Number(word[2])); break;
                case "escape": Player.Escape(); break;
                case "wait": Player.Wait(Number(word[1])); break;
                case null: break;
                default: Console.WriteLine("? touch NAME | press NAME | release NAME | swipe left|right | stick X Y | escape | wait SECONDS"); break;
            }
            Engine.Frame(1 / 30f);
            foreach (var entry in Engine.Log.Skip(logged).GroupBy(e => e))
                Console.WriteLine("  device: " + entry.Key + (entry.Count() > 1 ? " x" + entry.Count() : ""));
            Show(seen);
            if (Engine.Log.Skip(logged).Contains("quit")) return;
        }
    }

    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    static void Touch(string name, params TouchPhase[] phases)
    {
        if (!Player.Touch(name, phases)) Console.WriteLine($"  no {name} on screen");
    }

    // Prints what changed since the last look (all of it in a new scene): the scene, what the device was set to, the
    // watched objects (those inside a hidden screen aside), and how many enemies, enemy shots, bubbles, obstacles and
    // power-ups fly.
    static void Show(Dictionary<string, string> seen)
    {
        var now = new Dictionary<string, string> { ["scene"] = SceneManager.GetActiveScene().name };
        if (seen.TryGetValue("scene", out var scene) && scene != now["scene"]) seen.Clear();
        now["device: frame rate"] = Application.targetFrameRate == -1 ? "the device's own" : Application.targetFrameRate + " a second";
        now["device: screen"] = Screen.sleepTimeout == SleepTimeout.NeverSleep ? "kept awake" : "sleeps when idle";
        foreach (var o in Scenes.Watched.Where(o => o == null || o.transform.parent == null || o.transform.parent.gameObject.activeInHierarchy))
        {
            var name = o.name;
            for (int n = 2; now.ContainsKey(name); n++) name = o.name + " " + n;
            now[name] = o == null ? "gone" : Look(o);
        }
        var flying = Engine.Objects.Where(o => o.activeInHierarchy).ToArray();
        now["enemies flying"] = flying.Count(o => new[] { "Enemy_1", "Enemy_2", "Minnion", "EnemyLevel2" }.Contains(o.tag)).ToString();
        now["enemy shots flying"] = flying.Count(o => o.tag == "Enemy_Bullet").ToString();
        now["bubbles"] = flying.Count(o => o.GetComponent<BubbleManager>() != null || o.GetComponent<DestroyMiniBubbles>() != null).ToString();
        now["obstacles flying"] = flying.Count(o => o.tag == "Env").ToString();
        now["power-ups flying"] = flying.Count(o => o.tag == "PowerUp").ToString();
        foreach (var pair in now.Where(p => seen.TryGetValue(p.Key, out var was) ? was != p.Value : p.Value != "hidden" && p.Value != "gone" && p.Value != "0"))
            Console.WriteLine($"  {pair.Key}: {pair.Value}");
        seen.Clear();
        foreach (var pair in now) seen[pair.Key] = pair.Value;
    }

    static string Look(GameObject o)
    {
        if (!o.activeInHierarchy) return "hidden";
        var look = "shown";
        if (o.GetComponent<tk2dSprite>() is tk2dSprite sprite) look += " sprite " + sprite.CurrentSprite.name + (sprite.color.a < 1 ? " (see-through)" : "");
        if (o.GetComponent<tk2dTextMesh>() is tk2dTextMesh text) look += $" text '{text.text}'";
        if (o.GetComponent<AudioSource>() is AudioSource sound) look += sound.enabled ? " playing" : " muted";
        if (o.GetComponent<HealthClass>() is HealthClass health) look += $" health {health.TotalHealth} at {o.transform.position}";
        if (o.GetComponent<Rigidbody2D>() is Rigidbody2D body) look += " moving " + body.velocity;
        if (o.GetComponent<LineRenderer>() is LineRenderer arm) look += $" arm from {arm.positions[0]} to {arm.positions[1]}";
        return look;
    }
}
