// Stand-in for the Unity engine: time, keys, saved preferences, random numbers, logging and quitting.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;

        /// <summary>
        /// The fixed 0.02 s step, scaled, in FixedUpdate and Update alike.
        /// </summary>
        public static float deltaTime => 0.02f * timeScale;
    }

    public enum KeyCode
    {
        A, D, I, M, W, Space, Escape, LeftShift, UpArrow, LeftArrow, RightArrow
    }

    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>();
        static HashSet<KeyCode> down = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        /// <summary>
        /// True only in the frame the key went down.
        /// </summary>
        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }

        public static float GetAxisRaw(string axisName)
        {
            return (GetKey(KeyCode.D) || GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.A) || GetKey(KeyCode.LeftArrow) ? 1 : 0);
        }

        /// <summary>
        /// The host presses and releases keys.
        /// </summary>
        public static void Press(KeyCode key)
        {
            held.Add(key);
            down.Add(key);
        }

        public static void Release(KeyCode key)
        {
            held.Remove(key);
        }

        internal static void EndFrame()
        {
            down.Clear();
        }
    }

    /// <summary>
    /// Kept in memory for the life of the process.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> saved = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return saved.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            saved[key] = value;
        }

        public static void DeleteAll()
        {
            saved.Clear();
        }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        /// <summary>
        /// The top is exclusive; equal bounds give the bottom.
        /// </summary>
        public static int Range(int minInclusive, int maxExclusive)
        {
            return minInclusive >= maxExclusive ? minInclusive : generator.Next(minInclusive, maxExclusive);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        /// <summary>
        /// Tells the host to stop.
        /// </summary>
        public static event Action quitting;

        public static void Quit()
        {
            quitting?.Invoke();
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }
    }

    public class Sprite : Object
    {
    }
}
