// Stand-in for the Unity engine's player loop and its static services: time, input, scenes,
// saved preferences, the screen, immediate-mode buttons and the console. The host (the example or
// a test) builds a scene's objects, sets the input, and calls Engine.Frame once a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>A coroutine, or an Invoke when routine is null.</summary>
        sealed class Routine
        {
            public MonoBehaviour owner;
            public string name;
            public IEnumerator routine;
            public double at;
            public int frame;
            public bool done;
        }

        static readonly List<Routine> routines = new List<Routine>();
        static int frame;

        /// <summary>One frame: Awake, Start, triggers, Update, coroutines and invokes, LateUpdate, OnGUI.</summary>
        public static void Frame(float deltaTime = 1 / 64f)
        {
            frame++;
            Time.Advance(deltaTime);
            foreach (MonoBehaviour script in Scripts())
                if (!script.awoken && Live(script)) { script.awoken = true; Call(script, "Awake"); }
            foreach (MonoBehaviour script in Scripts())
                if (!script.started && script.enabled && Live(script)) { script.started = true; Call(script, "Start"); }
            Physics.Triggers();
            Each("Update");
            foreach (Routine r in routines.ToList())
            {
                if (r.done || frame < r.frame || Time.time < r.at) continue;
                if (!Live(r.owner)) r.done = true;
                else if (r.routine == null) { r.done = true; Call(r.owner, r.name); }
                else Step(r);
            }
            routines.RemoveAll(r => r.done);
            Each("LateUpdate");
            Each("OnGUI");
            Input.EndFrame();
        }

        /// <summary>Runs frames covering this many seconds, as timeScale 1 would count them.</summary>
        public static void Run(float seconds, float deltaTime = 1 / 64f)
        {
            for (float t = 0; t < seconds; t += deltaTime) Frame(deltaTime);
        }

        static List<MonoBehaviour> Scripts()
        {
            return GameObject.all.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        }

        static bool Live(MonoBehaviour script) { return script.gameObject.activeInHierarchy; }

        static void Each(string message)
        {
            foreach (MonoBehaviour script in Scripts())
                if (script.started && script.enabled && Live(script)) Call(script, message);
        }

        /// <summary>Sends a message with one argument to every script on an active object.</summary>
        internal static void Send(GameObject target, string message, object argument)
        {
            foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>().ToList())
                if (Live(script)) Call(script, message, argument);
        }

        internal static object Call(MonoBehaviour script, string method, params object[] arguments)
        {
            MethodInfo m = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return m == null ? null : m.Invoke(script, BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }

        /// <summary>A coroutine runs at once up to its first yield; an Invoke waits for its delay.</summary>
        internal static void Begin(MonoBehaviour owner, string name, IEnumerator routine, float delay = 0)
        {
            Routine r = new Routine { owner = owner, name = name, routine = routine, at = Time.time + delay };
            routines.Add(r);
            if (routine != null) Step(r);
        }

        static void Step(Routine r)
        {
            if (!r.routine.MoveNext()) { r.done = true; return; }
            WaitForSeconds wait = r.routine.Current as WaitForSeconds;
            r.at = Time.time + (wait == null ? 0 : wait.seconds);
            r.frame = frame + 1;
        }

        internal static void Stop(MonoBehaviour owner, string name, bool coroutine)
        {
            foreach (Routine r in routines)
                if (r.owner == owner && r.name == name && (r.routine != null) == coroutine) r.done = true;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>Game time: moved on by Engine.Frame, scaled by timeScale.</summary>
    public static class Time
    {
        static double now, sinceLevelLoad;
        public static float timeScale = 1;
        public static float time { get { return (float)now; } }
        public static float timeSinceLevelLoad { get { return (float)sinceLevelLoad; } }
        public static float deltaTime { get; private set; }

        internal static void Advance(float frameTime)
        {
            deltaTime = frameTime * timeScale;
            now += deltaTime;
            sinceLevelLoad += deltaTime;
        }

        internal static void LevelLoaded() { sinceLevelLoad = 0; }
    }

    /// <summary>The host sets the pointer, held buttons and keys, and touches before a frame.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static readonly HashSet<int> heldMouseButtons = new HashSet<int>();
        public static readonly HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();
        public static readonly List<Touch> touches = new List<Touch>();
        static readonly HashSet<int> lastMouseButtons = new HashSet<int>();

        public static bool GetMouseButtonDown(int button)
        {
            return heldMouseButtons.Contains(button) && !lastMouseButtons.Contains(button);
        }
        public static bool GetMouseButtonUp(int button)
        {
            return !heldMouseButtons.Contains(button) && lastMouseButtons.Contains(button);
        }
        public static bool GetKey(KeyCode key) { return heldKeys.Contains(key); }
        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }

        internal static void EndFrame()
        {
            lastMouseButtons.Clear();
            lastMouseButtons.UnionWith(heldMouseButtons);
        }
    }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode { Escape = 27 }

    /// <summary>Scenes are built by the host: loading one destroys every object of the current one.</summary>
    public static class Application
    {
        static readonly List<string> levels = new List<string>();
        public static string loadedLevelName = "";
        public static int loadedLevel { get { return levels.IndexOf(loadedLevelName); } }
        public static bool quitRequested;

        public static void LoadLevel(int index) { LoadLevel(levels[index]); }

        public static void LoadLevel(string name)
        {
            foreach (GameObject g in GameObject.all) g.destroyed = true;
            GameObject.all.Clear();
            if (!levels.Contains(name)) levels.Add(name);
            loadedLevelName = name;
            Time.LevelLoaded();
        }

        public static void Quit() { quitRequested = true; }
    }

    /// <summary>Kept in memory; a missing key, or one stored as another type, reads 0, 0 or "".</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        static T Get<T>(string key, T missing)
        {
            object value;
            return values.TryGetValue(key, out value) && value is T ? (T)value : missing;
        }
        public static int GetInt(string key) { return Get(key, 0); }
        public static float GetFloat(string key) { return Get(key, 0f); }
        public static string GetString(string key) { return Get(key, ""); }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Screen
    {
        public static int width = 1920, height = 1080;
        public static int sleepTimeout = SleepTimeout.SystemSetting;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class GUI
    {
        /// <summary>True in the frame the mouse is released inside the rect; GUI y counts from the top.</summary>
        public static bool Button(Rect position, string text)
        {
            return Input.GetMouseButtonUp(0) && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class AudioListener
    {
        public static bool pause;
    }
}
