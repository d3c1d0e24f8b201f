// Stands in for the game engine: input, time, maths, colour, materials, animation, sound, logging,
// the data folder and JSON.
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace UnityEngine
{
    public enum KeyCode
    {
        None,
        Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8,
        L, S, X, Z,
        LeftArrow, RightArrow,
        F1, F2, F3, F4
    }

    public static class Input
    {
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> up = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return up.Contains(key);
        }
    }

    public static class Time
    {
        /// <summary>
        /// This is fixed at a thirtieth of a second here, whereas in Unity it is the measured
        /// length of the last frame.
        /// </summary>
        public static float deltaTime = 1f / 30f;
    }

    public static class Mathf
    {
        public static float Abs(float f)
        {
            return Math.Abs(f);
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public static Color white = new Color(1, 1, 1);

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public class Material
    {
        Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value)
        {
            floats[name] = value;
        }

        public float GetFloat(string name)
        {
            return floats.GetValueOrDefault(name);
        }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, float> parameters = new Dictionary<string, float>();

        public void SetFloat(string name, float value)
        {
            parameters[name] = value;
        }

        public float GetFloat(string name)
        {
            return parameters.GetValueOrDefault(name);
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        /// <summary>
        /// Here Play and Stop only set isPlaying and print a line, whereas Unity would play or stop
        /// the clip.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("[sound] " + gameObject.name + " plays");
        }

        public void Stop()
        {
            isPlaying = false;
            Console.WriteLine("[sound] " + gameObject.name + " stops");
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
        // The program's own folder unless the host or a test points it elsewhere.
        public static string dataPath = AppContext.BaseDirectory.TrimEnd('/', '\\');
    }

    public static class JsonUtility
    {
        static JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj)
        {
            return JsonSerializer.Serialize(obj, obj.GetType(), options);
        }

        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, options);
        }
    }
}
