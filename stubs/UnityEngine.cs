// Stand-in for the Unity engine (UnityEngine), not a rebuild of it: the members that the scripts
// call, under Unity's names, and Engine, the host's frame loop that example/ and the tests drive.
// What leaves the scene (log, level loads, URLs, quit, sounds, GUI drawing) is written to standard
// output, one line each.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum RuntimePlatform { WindowsEditor, IPhonePlayer, Android }

    public enum TouchPhase { Began, Moved, Stationary, Ended }

    public enum KeyCode { None, Escape }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public override string ToString() => $"({x}, {y}, {z})";
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public class Object
    {
        public virtual string name { get; set; }
    }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class AudioClip : Object { }

    public class GUIStyle { }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform) components[0];

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);

        public void SendMessage(string methodName, object value = null)
        {
            if (components.OfType<MonoBehaviour>().Count(script => script.Call(methodName, value)) == 0)
                Console.WriteLine($"SendMessage {methodName} has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public Transform transform => gameObject.transform;

        public GUITexture guiTexture => GetComponent<GUITexture>();

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        // The object's own components of that type, then those of its descendants.
        public Component[] GetComponentsInChildren(Type type) =>
            gameObject.components.Where(type.IsInstanceOfType)
                .Concat(Engine.objects.Where(o => o.transform.parent == transform)
                    .SelectMany(o => o.transform.GetComponentsInChildren(type)))
                .ToArray();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent;

        // Nothing turns or scales here, so local space is the offset from position.
        public Vector3 InverseTransformPoint(Vector3 position) => position - this.position;
    }

    public class GUITexture : Component
    {
        public Texture texture;
        public Rect pixelInset;

        public bool HitTest(Vector3 screenPosition) =>
            screenPosition.x >= pixelInset.x && screenPosition.x < pixelInset.x + pixelInset.width &&
            screenPosition.y >= pixelInset.y && screenPosition.y < pixelInset.y + pixelInset.height;
    }

    public class GUIText : Component
    {
        public string text;
    }

    public class Collider : Component { }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("PlayOneShot " + clip.name);
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine_Auto(IEnumerator routine) => Engine.Resume(routine);

        // Calls a message method by name, as the engine does; false where the script has none.
        internal bool Call(string methodName, object value = null)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
                return false;
            var arguments = method.GetParameters().Length == 0 ? null : new[] { value };
            if (method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, arguments, null) is IEnumerator routine)
                StartCoroutine_Auto(routine);
            return true;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine("Log " + message);
    }

    public static class Screen
    {
        public static int width => 800;
        public static int height => 480;
    }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;

        public static void LoadLevel(int index)
        {
            Console.WriteLine("LoadLevel " + index);
            Engine.nextLevel = index;
        }

        public static void LoadLevel(string name)
        {
            Console.WriteLine("LoadLevel " + name);
            Engine.nextLevel = Array.FindIndex(Engine.levels, level => level.name == name);
        }

        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

        // As in the editor, the program goes on.
        public static void Quit() => Console.WriteLine("Quit");
    }

    // What the device gives for the next frame; cleared after it.
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static Vector3 mousePosition;
        public static bool mouseDown, mouseHeld, mouseUp;
        public static KeyCode keyDown;

        public static int touchCount => touches.Length;

        public static Touch GetTouch(int index) => touches[index];

        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;

        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;

        public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;

        public static bool GetKeyDown(KeyCode key) => key == keyDown;

        internal static void Clear()
        {
            touches = new Touch[0];
            mouseDown = mouseHeld = mouseUp = false;
            keyDown = KeyCode.None;
        }
    }

    // Strings by key; Save writes them to a file in the working directory, read back at start.
    public static class PlayerPrefs
    {
        public const string path = "PlayerPrefs.txt";
        public static Dictionary<string, string> store = new Dictionary<string, string>();

        internal static void Load() =>
            store = File.Exists(path)
                ? File.ReadLines(path).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1])
                : new Dictionary<string, string>();

        public static string GetString(string key) => store.TryGetValue(key, out var value) ? value : "";

        public static int GetInt(string key, int defaultValue) => int.TryParse(GetString(key), out var value) ? value : defaultValue;

        public static void SetString(string key, string value) => store[key] = value;

        public static void Save() => File.WriteAllLines(path, store.Select(pair => pair.Key + "=" + pair.Value));
    }

    public static class GUI
    {
        // The turn that GUIUtility.RotateAroundPivot gave within the current OnGUI call.
        internal static float angle;

        public static void Label(Rect position, string text, GUIStyle style) => Console.WriteLine($"Label \"{text}\"");

        public static void DrawTexture(Rect position, Texture image) =>
            Console.WriteLine($"DrawTexture {image.name} at ({position.x}, {position.y}) turned {angle}");
    }

    public static class GUIUtility
    {
        public static void RotateAroundPivot(float angle, Vector2 pivotPoint) => GUI.angle += angle;
    }

    // Not part of Unity: the host's frame loop.
    public static class Engine
    {
        // Seconds of game time a frame.
        public const float Step = 0.1f;
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static (string name, Action build)[] levels;
        internal static int? nextLevel;
        static double time;
        static readonly Dictionary<IEnumerator, double> routines = new Dictionary<IEnumerator, double>();

        // Starts afresh: PlayerPrefs read back from their file, the clock at zero, level 0 built.
        public static void Start(params (string name, Action build)[] levels)
        {
            Engine.levels = levels;
            PlayerPrefs.Load();
            Input.Clear();
            time = 0;
            Load(0);
        }

        static void Load(int level)
        {
            nextLevel = null;
            objects.Clear();
            routines.Clear();
            levels[level].build();
        }

        // Start for new scripts, then Update, the coroutines that are due and OnGUI; a level
        // asked for during the frame replaces the scene after it.
        public static void Frame()
        {
            var scripts = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var script in scripts.Where(script => !script.started))
            {
                script.started = true;
                script.Call("Start");
            }
            foreach (var script in scripts)
                script.Call("Update");
            foreach (var routine in routines.Where(pair => pair.Value <= time).Select(pair => pair.Key).ToList())
                Resume(routine);
            // Unity calls OnGUI once for each GUI event: here a layout and a repaint pass.
            for (var pass = 0; pass < 2; pass++)
                foreach (var script in scripts)
                {
                    GUI.angle = 0;
                    script.Call("OnGUI");
                }
            Input.Clear();
            time += Step;
            if (nextLevel is int level)
                Load(level);
        }

        // Runs a coroutine to its next yield and notes when it is due again.
        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
                routines[routine] = time + (routine.Current is WaitForSeconds wait ? wait.seconds : Step) - 0.001;
            else
                routines.Remove(routine);
        }
    }
}
