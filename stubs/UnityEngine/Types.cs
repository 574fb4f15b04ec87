// Stand-in for the Unity engine's value types and services: vectors, colours, time, random,
// input, camera and raycasts, animation, rendering, player prefs, application and resources.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
        public override bool Equals(object o) { return o is Vector3 && this == (Vector3)o; }
        public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion identity { get { return new Quaternion(); } }
        /// <summary>
        /// Keeps the Euler angles as given, while Unity reports them normalised to 0..360, so an x
        /// of -90 reads back as 270 there and as -90 here.
        /// </summary>
        public static Quaternion Euler(Vector3 euler) { return new Quaternion { eulerAngles = euler }; }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color white { get { return new Color(1, 1, 1, 1); } }
        public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
        public static void Break() { }
    }

    public static class Time
    {
        public static float time { get { return (float)Host.now; } }
        /// <summary>
        /// Same simulated clock as time, while Unity's realtimeSinceStartup is wall-clock time.
        /// </summary>
        public static float realtimeSinceStartup { get { return (float)Host.now; } }
        public static float deltaTime { get; internal set; }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        /// <summary>
        /// A seed gives a repeatable sequence, but not the numbers Unity's generator gives for that
        /// seed.
        /// </summary>
        public static void InitState(int seed) { random = new System.Random(seed); }
        public static int Range(int min, int max) { return min < max ? random.Next(min, max) : min; }
        /// <summary>
        /// Excludes max, while Unity's float Range includes it.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static bool held, previousHeld;
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; internal set; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && held && !previousHeld; }
        public static bool GetMouseButton(int button) { return button == 0 && held; }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
    }

    public struct Ray
    {
        public Vector3 origin;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }

        /// <summary>
        /// Takes the position as world x and y unchanged and ignores the camera, where Unity
        /// projects screen pixels through it.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position) { return new Ray { origin = new Vector3(position.x, position.y, -10f) }; }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public Vector3 size = Vector3.one;
    }

    public class BoxCollider2D : Collider
    {
    }

    public static class Physics
    {
        /// <summary>Hits the enabled, active collider whose box holds the ray's x and y.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = new RaycastHit();
            foreach (GameObject go in Host.Objects)
            {
                // Any Collider counts, BoxCollider2D included, though Unity's 3D raycast never
                // hits 2D colliders; the box also ignores the object's scale and rotation.
                Collider c = go.GetComponent<Collider>();
                if (c == null || !c.enabled || !go.activeInHierarchy) continue;
                Vector3 p = go.transform.position;
                if (Math.Abs(ray.origin.x - p.x) > c.size.x / 2 || Math.Abs(ray.origin.y - p.y) > c.size.y / 2) continue;
                if (hit.collider != null && hit.point.z <= p.z) continue;
                hit.collider = c;
                hit.point = new Vector3(ray.origin.x, ray.origin.y, p.z);
            }
            return hit.collider != null;
        }
    }

    public class Animator : Behaviour
    {
        public void Play(string stateName, int layer, float normalizedTime)
        {
            Debug.Log(name + " plays " + stateName);
        }
    }

    public class Animation : Behaviour
    {
        string clip;

        /// <summary>
        /// Always returns true and never ends: IsPlaying stays true until another Play, while Unity
        /// returns false for a missing clip.
        /// </summary>
        public bool Play(string animation)
        {
            clip = animation;
            Debug.Log(name + " plays " + animation);
            return true;
        }

        public bool IsPlaying(string animation) { return clip == animation; }
    }

    public class Shader : Object
    {
        /// <summary>
        /// Always returns a new shader, where Unity returns null for a name it cannot find.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public Shader shader;

        public float GetFloat(string propertyName)
        {
            float value;
            return floats.TryGetValue(propertyName, out value) ? value : 0f;
        }

        public void SetFloat(string propertyName, float value) { floats[propertyName] = value; }
    }

    public class Renderer : Component
    {
        Material instance;
        public bool enabled = true;

        public Material material
        {
            get { return instance ?? (instance = new Material()); }
        }
    }

    public class SpriteRenderer : Renderer
    {
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            int value;
            return values.TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value) { values[key] = value; }
    }

    public static class Application
    {
        /// <summary>SLOT_SAVE_PATH, or a folder beside the program.</summary>
        public static string persistentDataPath =
            Environment.GetEnvironmentVariable("SLOT_SAVE_PATH") ?? Path.Combine(AppContext.BaseDirectory, "save");

        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }

        /// <summary>Loads the scene at the end of this frame.</summary>
        public static void LoadLevel(string name) { Host.pendingScene = name; }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".xml");
            if (typeof(T) == typeof(TextAsset))
                return File.Exists(file) ? (T)(Object)new TextAsset { name = path, text = File.ReadAllText(file) } : null;
            return Load(path) as T;
        }

        public static Object Load(string path)
        {
            Object asset;
            return Host.resources.TryGetValue(path, out asset) ? asset : null;
        }
    }
}
