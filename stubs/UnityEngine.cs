// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement,
// UnityEngine.SocialPlatforms): only the members that src/ and the host in example/ call. Engine
// runs frames the way the Unity player does; the phone's screen, speaker and vibrator are lines
// on standard output, Unity's log is standard error, PlayerPrefs is a plain file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    /// <summary>
    /// The player loop: the host names a builder for each scene and calls Frame once a frame.
    /// </summary>
    public static class Engine
    {
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(IEnumerator routine, double until, int frame)> routines = new List<(IEnumerator, double, int)>();
        static double time;
        static int frame;

        /// <summary>
        /// Start once before a script's first Update, then Update, then the coroutines that are
        /// due; a scene asked for is loaded at the end of the frame.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            frame++;
            var scripts = objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var m in scripts.Where(m => !m.started))
            {
                m.started = true;
                Call(m, "Start");
            }
            foreach (var m in scripts)
                Call(m, "Update");
            foreach (var r in routines.ToList())
            {
                if (r.frame < frame && time >= r.until && routines.Remove(r))
                    Resume(r.routine);
            }
            if (SceneManager.next != null)
                Load();
        }

        static void Call(MonoBehaviour m, string name)
        {
            try
            {
                m.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(m, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }

        internal static void Resume(IEnumerator routine)
        {
            try
            {
                if (routine.MoveNext())
                    routines.Add((routine, time + (routine.Current is WaitForSeconds w ? w.seconds : 0), frame));
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
        }

        static void Load()
        {
            var name = SceneManager.next;
            SceneManager.next = null;
            objects.Clear();
            routines.Clear();
            Console.WriteLine("scene: " + name);
            if (scenes.TryGetValue(name, out var build))
                build();
            else
                Debug.Log("Scene '" + name + "' couldn't be loaded: it has no builder");
        }
    }

    public class GameObject
    {
        public string name;
        public bool activeSelf = true;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        /// <summary>Null when no active object of that name is in the loaded scene.</summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>Objects here have no children, so only the object itself is searched.</summary>
        public T GetComponentInChildren<T>() => GetComponent<T>();

        public void SetActive(bool value)
        {
            activeSelf = value;
            Console.WriteLine(name + (value ? ": shown" : ": hidden"));
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>Runs the routine to its first yield now; the engine resumes it later.</summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(routine);

        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        public Vector3 position;

        public void Translate(Vector3 translation) => position = position + translation;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public class Canvas : Component
    {
        public float planeDistance;
    }

    public class AudioSource : Component
    {
        public void Play() => Console.WriteLine("sound: " + gameObject.name);
    }

    public class Sprite
    {
        public string name;
    }

    public class SpriteRenderer : Component
    {
        Sprite shown;

        public Sprite sprite
        {
            get => shown;
            set
            {
                shown = value;
                Console.WriteLine(gameObject.name + ": sprite " + value?.name);
            }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Input
    {
        /// <summary>The tilt that the player holds, set by the host.</summary>
        public static Vector3 acceleration;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    public static class Handheld
    {
        public static void Vibrate() => Console.WriteLine("vibrate");
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public enum SystemLanguage { English, Romanian, Russian, Unknown }

    public static class Application
    {
        /// <summary>From the machine's UI culture, e.g. "Russian (Russia)" gives Russian.</summary>
        public static SystemLanguage systemLanguage =>
            Enum.TryParse(CultureInfo.CurrentUICulture.EnglishName.Split(' ')[0], out SystemLanguage l) ? l : SystemLanguage.Unknown;
    }

    /// <summary>Kept in the file PlayerPrefs.txt of the working folder, one key=value a line.</summary>
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static readonly Dictionary<string, int> keys = File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => keys.TryGetValue(key, out var value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            keys[key] = value;
            File.WriteAllLines(file, keys.Select(k => k.Key + "=" + k.Value));
        }
    }

    /// <summary>Hands each call on to the active platform, which Play Games' Activate sets.</summary>
    public static class Social
    {
        public static ISocialPlatform Active;
        public static ILocalUser localUser => Active.localUser;
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => Active.ReportProgress(achievementID, progress, callback);
        public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
        public static void ShowAchievementsUI() => Active.ShowAchievementsUI();
        public static void ShowLeaderboardUI() => Active.ShowLeaderboardUI();
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        string shown = "";

        public string text
        {
            get => shown;
            set
            {
                if (value != shown)
                    Console.WriteLine(gameObject.name + ": " + value);
                shown = value;
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static string next;

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => next = sceneName;
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile
    {
        string userName { get; }
    }

    public interface ILocalUser : IUserProfile
    {
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ReportScore(long score, string board, Action<bool> callback);
        void ShowAchievementsUI();
        void ShowLeaderboardUI();
    }
}
