// Stand-in for the Unity engine: Input, KeyCode, Time, Random and Debug. The host sets what Input reads;
// a mouse button is down in one frame only. A frame lasts Time.deltaTime, one fixed step included.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        E,
        Q,
        W
    }

    public static class Input
    {
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float> { ["Horizontal"] = 0, ["Vertical"] = 0 };
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static int buttonDown = -1;
        public static Vector3 mousePosition = new Vector3(400, 300);

        public static float GetAxis(string axisName) => axes[axisName];
        public static bool GetKey(KeyCode key) => keys.Contains(key);
        public static bool GetMouseButtonDown(int button) => button == buttonDown;
    }

    public static class Time
    {
        public static float deltaTime = 0.02f;
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        // Both ends included.
        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (maxInclusive - minInclusive) * generator.Next(0x1000001) / 0x1000000;
        }

        public static int Range(int minInclusive, int maxExclusive)
        {
            return generator.Next(minInclusive, maxExclusive);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }
}
