// The host: does Unity's part for the game's scripts. It builds the scenes from code, wiring the
// fields that a scene file would, runs frames in real time, and takes the player's tilt and taps
// as typed words.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// A tilt word is checked before the tap words, so a tap that shares a tilt's name would never
/// fire.
/// </summary>
public static class Program
{
    /// <summary>
    /// Each tilt word sets Input.acceleration, and only Type sets it here, so the last tilt typed
    /// stays in force over later frames. "up" is y = -1 and "down" is y = +1, and "flat" has only
    /// z.
    /// </summary>
    static readonly Dictionary<string, Vector3> tilts = new Dictionary<string, Vector3>
    {
        ["up"] = new Vector3(0, -1, 0), ["down"] = new Vector3(0, 1, 0), ["right"] = new Vector3(1, 0, 0),
        ["left"] = new Vector3(-1, 0, 0), ["flat"] = new Vector3(0, 0, -1),
    };
    /// <summary>
    /// Each scene builder replaces this table, so only the loaded scene's words work. A tap keeps
    /// pointing at the objects of the build that made it.
    /// </summary>
    static Dictionary<string, Action> taps = new Dictionary<string, Action>();

    /// <summary>
    /// The GameObject constructor registers the object with Engine, so whatever the current builder
    /// adds belongs to that scene and is dropped on the next load.
    /// </summary>
    static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    /// <summary>
    /// The game and rules scenes share this menu script. Its usern field is given a Text here, as a
    /// scene file would wire it.
    /// </summary>
    static start Menu()
    {
        var menu = Add<start>("menu");
        menu.usern = Add<Text>("usern");
        return menu;
    }

    /// <summary>Gives the engine a builder for each scene: sign, game (the menu), play and rules.</summary>
    public static void Scenes()
    {
        Engine.scenes["sign"] = () =>
        {
            Add<sign>("sign");
            // Sign-in has no words to tap. Emptying the table stops the previous scene's taps from
            // acting on objects that the load cleared.
            taps = new Dictionary<string, Action>();
        };
        Engine.scenes["game"] = () =>
        {
            var menu = Menu();
            var lang = Add<limba.lang>("lang");
            (lang.en, lang.ro, lang.ru) = (new Sprite { name = "en" }, new Sprite { name = "ro" }, new Sprite { name = "ru" });
            Add<Text>("name0");
            Add<Text>("Start");
            Add<SpriteRenderer>("lang_icon");
            taps = new Dictionary<string, Action>
            {
                ["play"] = () => menu.changeScene("play"), ["rules"] = () => menu.changeScene("rules"),
                ["lang"] = lang.change, ["signout"] = menu.Sign_Out,
                ["achievements"] = menu.Achievements_UI, ["leaderboard"] = menu.Lboard_UI,
            };
        };
        Engine.scenes["play"] = () =>
        {
            var round = Add<started>("started");
            round.sec = 3;
            (round.num, round.score, round.record, round.endscore) = (Add<Text>("num"), Add<Text>("score"), Add<Text>("hs"), Add<Text>("endscore"));
            round.timebar = new GameObject("timebar");
            (round.start, round.end_sound) = (Add<AudioSource>("start"), Add<AudioSource>("end_sound"));
            round.ending = Add<Canvas>("ending");
            Add<limba.lang>("lang");
            foreach (var label in new[] { "puncte", "Button", "Main" })
                Add<Text>(label);
            // This makes twelve sources, one for each voice and language, such as "jos_ro".
            // Playing one prints "sound: jos_ro".
            foreach (var voice in new[] { "sus", "jos", "dreapta", "stanga" })
                foreach (var language in new[] { "en", "ro", "ru" })
                    Add<AudioSource>(voice + "_" + language);
            // Both words go through the round's replay, with "play" for a new round and "game" for
            // the menu.
            taps = new Dictionary<string, Action> { ["retry"] = () => round.replay("play"), ["main"] = () => round.replay("game") };
        };
        Engine.scenes["rules"] = () =>
        {
            Add<limba.lang>("lang");
            foreach (var label in new[] { "Reguli", "reguli_2", "reguli_3", "Inapoi" })
                Add<Text>(label);
            var menu = Menu();
            taps = new Dictionary<string, Action> { ["back"] = () => menu.changeScene("game") };
        };
    }

    /// <summary>One typed line: a tilt, held until the next one, or a tap on the scene's buttons.</summary>
    public static void Type(string line)
    {
        // Trimming lets "up " or " play" match.
        var word = line.Trim();
        if (tilts.TryGetValue(word, out var tilt))
            Input.acceleration = tilt;
        else if (taps.TryGetValue(word, out var tap))
            tap();
        else
            Console.WriteLine("words: " + string.Join(", ", taps.Keys.Concat(tilts.Keys)) + ", quit");
    }

    static void Main()
    {
        // The builders must be registered before the first LoadScene. Otherwise Load finds no
        // builder and only logs it.
        Scenes();
        // The lines queue hands input from the reader thread to the main loop, so every script
        // still runs on this thread.
        var lines = new BlockingCollection<string>();
        // The reader ends on end of input or "quit" and then completes the queue. Because it is a
        // background thread, a pending ReadLine does not keep the process alive.
        new Thread(() =>
        {
            for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit";)
                lines.Add(line);
            lines.CompleteAdding();
        }) { IsBackground = true }.Start();
        // This only records the name, and the sign scene is built at the end of the first frame.
        SceneManager.LoadScene("sign");
        var clock = Stopwatch.StartNew();
        // The loop ends once the queue is completed and drained. Each frame's delta is the real
        // elapsed time, so a 23 ms pass through Sleep(20) gives 0.023.
        for (var last = TimeSpan.Zero; !lines.IsCompleted; Thread.Sleep(20))
        {
            // Input is applied before the frame, so a tap's scene change is loaded at the end of
            // this same frame.
            while (lines.TryTake(out var line))
                Type(line);
            var now = clock.Elapsed;
            Engine.Frame((float)(now - last).TotalSeconds);
            last = now;
        }
    }
}
