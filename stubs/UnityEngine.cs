// Stand-in for the Unity engine: the types and members the scripts use, and Engine, a small frame loop doing Unity's part.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine.UI { }
namespace UnityEngine.Events { }

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name; }

    public static class SceneManager
    {
        // As in Unity, the load takes effect at the start of the next frame.
        public static void LoadScene(string name) => Engine.PendingScene = name;
        public static Scene GetActiveScene() => new Scene { name = Engine.Scene };
    }
}

namespace UnityEngine
{
    public static class Engine
    {
        public const float DeltaTime = 1 / 60f;
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static string Scene, PendingScene;
        public static KeyCode? Held;
        public static bool Over;
        static int frame;
        static readonly List<(double due, MonoBehaviour target, string method)> invokes = new List<(double, MonoBehaviour, string)>();
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>
        /// Game time here is the frame count over 60, so an Invoke of 1 second falls due 60 frames
        /// later whatever the real time; Unity uses the measured frame time.
        /// </summary>
        static double Now => frame / 60.0;

        internal static void Invoke(MonoBehaviour target, string method, float seconds) => invokes.Add((Now + seconds, target, method));

        public static List<T> Active<T>() where T : Behaviour =>
            Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).Where(b => b.enabled).ToList();

        // One frame in Unity's order. Input (a tap, a button) comes after physics and before Update, as Unity's mouse events do.
        public static void Frame(Action input = null)
        {
            if (PendingScene != null)
            {
                Scene = PendingScene;
                PendingScene = null;
                Objects.Clear();
                invokes.Clear();
                contacts.Clear();
                Scenes[Scene]();
            }
            foreach (MonoBehaviour behaviour in Active<MonoBehaviour>().Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
            // Every pair of active circles is tested once per frame, with no rigidbody or
            // isTrigger needed. Unity steps 2D physics on a fixed timestep and sends trigger
            // messages only where a Rigidbody2D takes part.
            List<Collider2D> colliders = Active<Collider2D>();
            HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Vector3 d = colliders[i].transform.position - colliders[j].transform.position;
                    float reach = colliders[i].radius + colliders[j].radius;
                    if (d.x * d.x + d.y * d.y < reach * reach)
                        touching.Add((colliders[i], colliders[j]));
                }
            foreach ((Collider2D a, Collider2D b) in contacts.Except(touching))
                Contact("OnTriggerExit2D", a, b);
            foreach ((Collider2D a, Collider2D b) in touching)
            {
                if (!contacts.Contains((a, b)))
                    Contact("OnTriggerEnter2D", a, b);
                Contact("OnTriggerStay2D", a, b);
            }
            contacts = touching;
            input?.Invoke();
            SendToStarted("Update");
            foreach (var call in invokes.Where(c => c.due <= Now).ToList())
            {
                invokes.Remove(call);
                call.target.Send(call.method);
            }
            SendToStarted("LateUpdate");
            frame++;
        }

        static void SendToStarted(string message) => Active<MonoBehaviour>().Where(b => b.started).ToList().ForEach(b => b.Send(message));

        static void Contact(string message, Collider2D a, Collider2D b)
        {
            a.gameObject.SendMessage(message, b);
            b.gameObject.SendMessage(message, a);
        }

        // A button click: its public method's name sent to the objects that have it, as NGUI's button message does.
        public static bool Click(string method)
        {
            List<GameObject> receivers = Active<MonoBehaviour>()
                .Where(b => b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly) != null)
                .Select(b => b.gameObject).Distinct().ToList();
            receivers.ForEach(o => o.SendMessage(method));
            return receivers.Count > 0;
        }
    }

    public class GameObject
    {
        public string name;
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        // Calls the method of that name, private ones included, on each script of this object.
        public void SendMessage(string methodName, object value = null)
        {
            // Here a name no script has is skipped silently, and inactive objects still get the
            // message. Unity by default logs an error when nothing receives a message and sends
            // nothing to inactive objects.
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
                behaviour.Send(methodName, value);
        }

        public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public static void print(object message) => Console.WriteLine(message);
        public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time);

        internal void Send(string name, object value = null)
        {
            MethodInfo method = GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();
        Vector3 localPosition, angles;

        public Transform parent
        {
            get => parentTransform;
            // Here the child keeps its local position, stays listed under any earlier parent, and
            // a null parent throws. Unity keeps the world position, moves the child between lists
            // and treats null as detaching.
            set
            {
                parentTransform = value;
                value.children.Add(this);
            }
        }

        public Transform GetChild(int index) => children[index];

        // A child's place is turned by its parent's z angle.
        public Vector3 position
        {
            // Only the parent's z angle turns the child here, while Unity also applies x and y.
            get => parent == null ? localPosition : parent.position + Turn(localPosition, parent.eulerAngles.z);
            set => localPosition = parent == null ? value : Turn(value - parent.position, -parent.eulerAngles.z);
        }

        // Like Unity's getter, z reads back within 0..360.
        public Vector3 eulerAngles
        {
            get => angles;
            set => angles = new Vector3(value.x, value.y, (value.z % 360 + 360) % 360);
        }

        static Vector3 Turn(Vector3 v, float degrees)
        {
            double a = degrees * Math.PI / 180;
            return new Vector3((float)(v.x * Math.Cos(a) - v.y * Math.Sin(a)), (float)(v.x * Math.Sin(a) + v.y * Math.Cos(a)), v.z);
        }
    }

    public class Camera : Behaviour
    {
        public Color backgroundColor;
        public Rect rect = new Rect(0, 0, 1, 1);
        public float orthographicSize = 5;

        /// <summary>
        /// No MainCamera tag is checked here, unlike Unity: the first enabled camera on an active
        /// object counts as main.
        /// </summary>
        public static Camera main => Engine.Active<Camera>().FirstOrDefault();

        // Orthographic: the view is 2 * orthographicSize high around the camera, and as wide as its part of the screen.
        public Vector3 WorldToScreenPoint(Vector3 point)
        {
            float height = 2 * orthographicSize, width = height * rect.width * Screen.width / (rect.height * Screen.height);
            Vector3 d = point - transform.position;
            return new Vector3((rect.x + (d.x / width + 0.5f) * rect.width) * Screen.width, (rect.y + (d.y / height + 0.5f) * rect.height) * Screen.height, d.z);
        }
    }

    public static class Screen
    {
        public static int width = 480, height = 800;
    }

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float k) => new Vector3(a.x * k, a.y * k, a.z * k);
    }

    public record struct Rect(float x, float y, float width, float height);

    public record struct Color(float r, float g, float b, float a = 1);

    // Blank art: a name only.
    public class Sprite
    {
        public string name;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    // A circle trigger.
    public class Collider2D : Behaviour
    {
        public float radius;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Engine.Held == key;
    }

    // Kept in a small file of key=value lines, so progress and best score survive a restart.
    public static class PlayerPrefs
    {
        public static string path = "playerprefs.txt";

        static Dictionary<string, int> Read() => File.Exists(path)
            ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => Read().TryGetValue(key, out int value) ? value : 0;

        /// <summary>
        /// Each SetInt rewrites the file at once, while Unity keeps prefs in memory until quit or
        /// PlayerPrefs.Save.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            Dictionary<string, int> prefs = Read();
            prefs[key] = value;
            File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        // The upper bound is excluded.
        public static int Range(int min, int max) => generator.Next(min, max);
    }

    public static class Application
    {
        /// <summary>
        /// Here a URL is only printed and Quit only sets Engine.Over, whereas Unity opens the page
        /// and closes the player.
        /// </summary>
        public static void OpenURL(string url) => MonoBehaviour.print("Open URL: " + url);
        public static void Quit() => Engine.Over = true;
    }

    public class HideInInspector : Attribute { }
    public class ExecuteInEditMode : Attribute { }
    public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
    public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

    // No Android here: each object records the calls made on it and prints them.
    public class AndroidJavaObject
    {
        readonly string name;
        readonly List<string> calls = new List<string>();

        public AndroidJavaObject(string className) => name = className;

        string Record(string method, object[] args)
        {
            string call = method + "(" + string.Join(", ", args) + ")";
            calls.Add(call);
            MonoBehaviour.print(name + "." + call);
            return call;
        }

        public void Call(string method, params object[] args) => Record(method, args);

        // Java's setters return the object itself, so the intent comes back.
        public T Call<T>(string method, params object[] args)
        {
            Record(method, args);
            return (T)(object)this;
        }

        public T CallStatic<T>(string method, params object[] args) => (T)(object)new AndroidJavaObject(Record(method, args));

        // A static string field gives its own name.
        public T GetStatic<T>(string field) => typeof(T) == typeof(string) ? (T)(object)field : (T)(object)new AndroidJavaObject(field);

        public override string ToString() => calls.Count == 0 ? name : name + "[" + string.Join(", ", calls) + "]";
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
