// Stand-in for the Unity engine's Time, Debug, Input, KeyCode, WaitForSeconds, Collision, Sprite,
// TextAsset and Resources: only what the game calls. The host sets Input where the engine would.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    /// <summary>Game time; the player loop advances it.</summary>
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get { return deltaTime; } }
    }

    /// <summary>The console.</summary>
    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    /// <summary>Keys.</summary>
    public enum KeyCode { Escape }

    /// <summary>Touch (mouse) and keys, set by the host.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mousePressed;
        internal static readonly List<KeyCode> keysDown = new List<KeyCode>();
        public static bool GetMouseButton(int button) { return mousePressed; }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        /// <summary>Presses a key for the next frame.</summary>
        public static void PressKey(KeyCode key) { keysDown.Add(key); }
    }

    /// <summary>Suspends a coroutine for seconds of game time.</summary>
    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>What a collision hit.</summary>
    public class Collision
    {
        public GameObject gameObject;
    }

    /// <summary>An image.</summary>
    public class Sprite : Object { }

    /// <summary>A text file.</summary>
    public class TextAsset : Object
    {
        public string text = "";
    }

    /// <summary>Files under Resources/ beside the build.</summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
            string[] files = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*") : new string[0];
            if (files.Length == 0) return null;
            Object loaded = typeof(T) == typeof(TextAsset) ? new TextAsset { text = File.ReadAllText(files[0]) } : new Sprite();
            loaded.name = path;
            return (T)loaded;
        }
    }
}
