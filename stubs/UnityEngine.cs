// Stand-in for the Unity engine (UnityEngine), which cannot run here: only the members the menu
// scripts call, kept in memory. PlayerLoop does the engine's part: the host builds a scene's objects
// in code, and PlayerLoop calls Awake, Start, FixedUpdate, Update and the Invoke calls that fall due.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        public virtual string name { get; set; }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        /// <summary>This object and its descendants, depth-first in child order, inactive ones included.</summary>
        public T[] GetComponentsInChildren<T>() {
            // Unity's parameterless GetComponentsInChildren skips inactive objects; this stub
            // keeps them, so tests can read Text on labels that scripts have switched off.
            var found = gameObject.components.OfType<T>().ToList();
            foreach (var child in transform.children) {
                found.AddRange(child.GetComponentsInChildren<T>());
            }
            return found.ToArray();
        }
    }

    public class Behaviour : Component {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour {
        public void Invoke(string methodName, float time) {
            PlayerLoop.invokes.Add((this, methodName, Time.time + time));
        }

        public static void print(object message) {
            Console.WriteLine(message);
        }
    }

    public class GameObject : Object {
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<Transform>();
            PlayerLoop.objects.Add(this);
        }

        public void SetActive(bool value) {
            // Only the flag changes here; Unity also calls OnEnable or OnDisable on the object's
            // behaviours.
            activeSelf = value;
        }

        /// <summary>
        /// Unlike Unity, adding a behaviour calls no Awake here; only Begin does, so behaviours
        /// added after Load get neither Awake nor Start.
        /// </summary>
        public T AddComponent<T>() where T : Component, new() {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Transform : Component {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 localPosition;

        public Transform parent {
            get => parentTransform;
            set {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public Vector3 position {
            // Only parents' positions are summed; Unity's Transform also applies rotation and
            // scale.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }
    }

    public struct Vector2 {
        public float x, y;

        public Vector2(float x, float y) {
            this.x = x;
            this.y = y;
        }

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0}, {1})", x, y);
    }

    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static float Distance(Vector3 a, Vector3 b) {
            var d = a - b;
            return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2})", x, y, z);
    }

    public struct Color {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f) {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:0.###}, {1:0.###}, {2:0.###}, {3:0.###})", r, g, b, a);
    }

    public struct Color32 {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a) {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
    }

    public static class Mathf {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);

        public static float Sign(float f) => f >= 0f ? 1f : -1f;

        public static float InverseLerp(float a, float b, float value) => a == b ? 0f : Math.Clamp((value - a) / (b - a), 0f, 1f);
    }

    public static class Random {
        static readonly System.Random random = new System.Random();

        /// <summary>An int from min up to, not including, max.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Time {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Input {
        public static Vector3 mousePosition;
        /// <summary>Set by the host: whether the mouse button is held; down and up are its change over a frame.</summary>
        public static bool mouseHeld;
        internal static bool heldLastFrame;

        public static bool GetMouseButtonDown(int button) => button == 0 && mouseHeld && !heldLastFrame;
        public static bool GetMouseButtonUp(int button) => button == 0 && !mouseHeld && heldLastFrame;
    }

    public static class Debug {
        public static void LogError(object message) {
            Console.Error.WriteLine(message);
        }
    }

    /// <summary>Saved values, in memory; a null key is kept as the empty key, one key like any other.</summary>
    public static class PlayerPrefs {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static bool HasKey(string key) => prefs.ContainsKey(key ?? "");
        public static int GetInt(string key) => prefs.GetValueOrDefault(key ?? "") is int value ? value : 0;
        public static string GetString(string key) => prefs.GetValueOrDefault(key ?? "") as string ?? "";

        public static void SetInt(string key, int value) {
            prefs[key ?? ""] = value;
        }

        public static void SetString(string key, string value) {
            prefs[key ?? ""] = value;
        }

        public static void DeleteAll() {
            prefs.Clear();
        }
    }

    public static class AudioListener {
        public static float volume = 1f;
    }

    public class AudioSource : Behaviour {
        /// <summary>The names of the sources played, in order, for the host to read.</summary>
        public static readonly List<string> played = new List<string>();

        public void Play() {
            played.Add(name);
        }
    }

    public class Material {
        public Vector2 mainTextureOffset;

        public void SetTextureOffset(string name, Vector2 value) {
            if (name == "_MainTex") {
                mainTextureOffset = value;
            }
        }
    }

    public class Renderer : Component {
        public Material material = new Material();
    }

    public class Sprite : Object {
    }

    /// <summary>
    /// The engine's player loop, run by the host: Begin calls Awake on every behaviour of the scene,
    /// then Start; each Frame advances Time by a fixed step and calls FixedUpdate and Update on the
    /// enabled behaviours of active objects, then the Invoke calls that fall due.
    /// </summary>
    public static class PlayerLoop {
        public const float step = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour behaviour, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        static long frames;

        /// <summary>Drops the scene's objects and their pending Invoke calls, before another scene is built.</summary>
        public static void Unload() {
            objects.Clear();
            invokes.Clear();
        }

        public static void Begin() {
            // Awake and Start run for every behaviour here, including those on inactive objects
            // and disabled ones; Unity defers Awake on inactive objects and runs Start only for
            // active, enabled behaviours.
            var behaviours = Behaviours();
            foreach (var behaviour in behaviours) {
                Call(behaviour, "Awake");
            }
            foreach (var behaviour in behaviours) {
                Call(behaviour, "Start");
            }
        }

        public static void Frame() {
            frames++;
            Time.time = frames * step;
            Time.deltaTime = step;
            var behaviours = Behaviours();
            // FixedUpdate runs exactly once per frame here, before Update; Unity may run it zero
            // or several times in a frame.
            foreach (var method in new[] { "FixedUpdate", "Update" }) {
                foreach (var behaviour in behaviours.Where(b => b.enabled && b.gameObject.activeInHierarchy)) {
                    Call(behaviour, method);
                }
            }
            foreach (var due in invokes.Where(i => i.time <= Time.time).ToList()) {
                invokes.Remove(due);
                Call(due.behaviour, due.method);
            }
            Input.heldLastFrame = Input.mouseHeld;
        }

        public static void Run(float seconds) {
            for (long n = (long)Math.Round(seconds / step); n > 0; n--) {
                Frame();
            }
        }

        static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        static void Call(MonoBehaviour behaviour, string method) {
            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
        }
    }
}
