// Stand-in for Unity's value types, services and assets, with the members the game scripts use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's value types and static services with plain data, fixed answers or the
    /// pointer state Engine holds, so the scripts run without a player window.
    /// </summary>
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public Vector3(float x, float y) : this(x, y, 0) { }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
        /// <summary>
        /// Compares exactly, unlike Unity's Vector3 ==, which also accepts nearly equal vectors.
        /// </summary>
        public static bool operator ==(Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
        public override bool Equals(object o) { return o is Vector3 v && v == this; }
        public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }
        public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero { get { return new Vector2(0, 0); } }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
    }

    /// <summary>Rotations here are only ever about one axis at a time, so the Euler angles are kept as they are.</summary>
    public struct Quaternion
    {
        Vector3 angles;
        public static Quaternion identity { get { return new Quaternion(); } }
        public static Quaternion Euler(float x, float y, float z) { return new Quaternion { angles = new Vector3(Wrap(x), Wrap(y), Wrap(z)) }; }
        public Vector3 eulerAngles { get { return angles; } }
        static float Wrap(float a) { a %= 360f; return a < 0 ? a + 360f : a; }
        public override string ToString() { return angles.ToString(); }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public Color(float r, float g, float b) : this(r, g, b, 1) { }
        public static Color white { get { return new Color(1, 1, 1, 1); } }
        public static Color green { get { return new Color(0, 1, 0, 1); } }
        public static Color red { get { return new Color(1, 0, 0, 1); } }
        public static Color yellow { get { return new Color(1, 0.92f, 0.016f, 1); } }
        public override string ToString() { return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")"; }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Random
    {
        static readonly System.Random rng = new System.Random();
        public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
        /// <summary>
        /// The result never reaches max here, unlike Unity's float Range, which can return max
        /// itself.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            string line = message == null ? "Null" : message.ToString();
            lock (Engine.Log) Engine.Log.Add(line);
            Console.Error.WriteLine(line);
        }
    }

    public enum KeyCode
    {
        None, Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        Keypad0, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
        Mouse0, Mouse1
    }

    /// <summary>Reports the host's pointer: a button press or release lasts one frame.</summary>
    public static class Input
    {
        /// <summary>
        /// Always the origin in this stub, unlike Unity, which reports the pointer's screen
        /// position.
        /// </summary>
        public static Vector3 mousePosition { get { return Vector3.zero; } }
        public static bool GetMouseButtonDown(int button) { return Engine.down.Contains(button); }
        public static bool GetMouseButtonUp(int button) { return Engine.up.Contains(button); }
        public static bool GetKey(KeyCode key)
        {
            // Only Mouse0 and Mouse1 can read true here; Unity also reports keyboard keys.
            return (key == KeyCode.Mouse0 && Engine.held.Contains(0)) || (key == KeyCode.Mouse1 && Engine.held.Contains(1));
        }
        public static bool GetKeyDown(KeyCode key)
        {
            return (key == KeyCode.Mouse0 && Engine.down.Contains(0)) || (key == KeyCode.Mouse1 && Engine.down.Contains(1));
        }
    }

    public class Camera : Behaviour
    {
        static Camera _main;
        public static Camera main { get { return _main ?? (_main = new Camera()); } }
        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
    }

    public class Collider2D : Behaviour { }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        /// <summary>The collider of the object under the host's pointer, if it is active.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            // Origin and direction are ignored, and a Collider2D is added if missing, unlike
            // Unity, which only hits existing colliders along the ray.
            GameObject go = Engine.pointer;
            if (go == null || !go.activeInHierarchy) return new RaycastHit2D();
            return new RaycastHit2D { collider = go.GetComponent<Collider2D>() ?? go.AddComponent<Collider2D>() };
        }
    }

    /// <summary>Kept in a JSON file: CASINO_PREFS names it, else playerprefs.json in the working folder.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string loadedFrom;

        static string Path { get { return Environment.GetEnvironmentVariable("CASINO_PREFS") ?? "playerprefs.json"; } }

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null || loadedFrom != Path)
                {
                    loadedFrom = Path;
                    values = File.Exists(loadedFrom)
                        ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(loadedFrom))
                        : new Dictionary<string, string>();
                }
                return values;
            }
        }

        static void Save() { File.WriteAllText(loadedFrom, JsonSerializer.Serialize(values)); }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static string GetString(string key) { return Values.TryGetValue(key, out string v) ? v : ""; }
        /// <summary>
        /// Each change is written to the file at once, unlike Unity, which writes on Save or on
        /// quitting.
        /// </summary>
        public static void SetString(string key, string value) { Values[key] = value; Save(); }
        public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static void Quit() { Engine.QuitRequested = true; }
    }

    public class Sprite : Object { }
    public class AudioClip : Object { }

    /// <summary>Missing art is a blank placeholder whose name is the path asked for.</summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object, new() { return new T { name = path }; }
        public static Object Load(string path, Type type) { Object o = (Object)Activator.CreateInstance(type); o.name = path; return o; }
    }

    /// <summary>No sound here: it only keeps what it was told.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute, isPlaying;
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Animator : Behaviour { }

    public class AnimationCurve
    {
        /// <summary>
        /// Returns the time unchanged, unlike a Unity curve, which follows its keys.
        /// </summary>
        public float Evaluate(float time) { return time; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Coroutine { }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } public SpaceAttribute() { } }
}
