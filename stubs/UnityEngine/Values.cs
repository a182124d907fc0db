// Stand-in for the game engine's value types and static services (UnityEngine: Vector2, Vector3, Color,
// Mathf, Random, Time, Input, Screen, Application, PlayerPrefs, Resources, Gizmos).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 one { get { return new Vector2(1f, 1f); } }

        public static float Distance(Vector2 a, Vector2 b) { return ((Vector3)a - b).magnitude; }

        public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
        {
            return Vector3.MoveTowards(current, target, maxDistanceDelta);
        }

        public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }

        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }

        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }

        public override string ToString() { return FormattableString.Invariant($"({x:0.00}, {y:0.00})"); }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y) : this(x, y, 0f) { }

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
        public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }

        internal float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 delta = target - current;
            float distance = delta.magnitude;
            if (distance <= maxDistanceDelta || distance == 0f) return target;
            return current + delta * (maxDistanceDelta / distance);
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public override string ToString() { return FormattableString.Invariant($"({x:0.00}, {y:0.00}, {z:0.00})"); }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color blue { get { return new Color(0f, 0f, 1f, 1f); } }
    }

    public static class Mathf
    {
        public static float Abs(float f) { return Math.Abs(f); }
    }

    public static class Random
    {
        static System.Random _random = new System.Random();

        public static void InitState(int seed) { _random = new System.Random(seed); }

        /// <summary>The int form leaves max out; with max not above min it gives min.</summary>
        public static int Range(int min, int max) { return max <= min ? min : _random.Next(min, max); }
    }

    public static class Time
    {
        public static float time { get { return (float)Engine.time; } }
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public struct Touch
    {
        public Vector2 position;
    }

    public static class Input
    {
        internal static bool mouseDown;

        public static bool touchSupported { get { return false; } }
        public static Touch[] touches { get { return new Touch[0]; } }
        public static int touchCount { get { return 0; } }
        public static Vector3 mousePosition { get; internal set; }

        /// <summary>
        /// Only button 0 can report true in this stub, while Unity also reports the right and
        /// middle buttons (1 and 2).
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && mouseDown; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int sleepTimeout { get; set; }
    }

    public static class Application
    {
        /// <summary>
        /// Nothing is opened here: the URL is only written as a trace line, while Unity's OpenURL
        /// opens it in the system's handler.
        /// </summary>
        public static void OpenURL(string url) { Engine.Trace("url", url, ""); }
    }

    /// <summary>String and float keys kept in a JSON file (UNITY_PLAYERPREFS, else playerprefs.json here).</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> _values;

        static string FilePath { get { return Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") ?? "playerprefs.json"; } }

        static Dictionary<string, JsonElement> Values
        {
            get
            {
                if (_values == null)
                {
                    _values = File.Exists(FilePath)
                        ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, JsonElement>();
                }
                return _values;
            }
        }

        internal static void Reload() { _values = null; }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static string GetString(string key)
        {
            return Values.TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.String ? v.GetString() : "";
        }

        public static void SetString(string key, string value) { Values[key] = JsonSerializer.SerializeToElement(value); }

        public static float GetFloat(string key)
        {
            return Values.TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.Number ? v.GetSingle() : 0f;
        }

        public static void SetFloat(string key, float value) { Values[key] = JsonSerializer.SerializeToElement(value); }

        public static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(Values)); }
    }

    /// <summary>Serves what the host registered under a path.</summary>
    public static class Resources
    {
        public static Object Load(string path) { return Engine.assets.TryGetValue(path, out Object o) ? o : null; }

        public static Object Load(string path, Type type)
        {
            Object o = Load(path);
            return type.IsInstanceOfType(o) ? o : null;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            return Engine.assets.Where(p => p.Key.StartsWith(path + "/")).Select(p => p.Value).OfType<T>().ToArray();
        }

        /// <summary>
        /// Nothing is unloaded in this stub, and the returned operation is already done, while
        /// Unity's UnloadUnusedAssets frees unused assets over the following frames.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
    }

    /// <summary>Editor drawing: nothing to do here.</summary>
    public static class Gizmos
    {
        public static Color color { get; set; }

        public static void DrawLine(Vector3 from, Vector3 to) { }
    }
}
