// Stands in for the Unity engine, which is not on this machine: the scene's objects and components,
// the frame loop that calls the scripts, input, time and the log. It draws and plays nothing.
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.Euler(0, 0, 0);
        /// <summary>Host side: the size of the object's collider box.</summary>
        public Vector3 localScale = new Vector3(1, 1, 1);

        // No rotation: local and world directions are the same.
        public void Translate(Vector3 translation) => position += translation;
        public Vector3 TransformDirection(Vector3 direction) => direction;
    }

    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;
        public GameObject gameObject => this;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            Console.WriteLine($"{name}: {(value ? "shown" : "hidden")}");
        }
    }

    public class MonoBehaviour : Component
    {
        public bool enabled = true;
        internal bool started;
        internal bool live => enabled && gameObject.activeSelf;

        public void Invoke(string methodName, float time) => Engine.invokes.Add((Time.time + time, this, methodName));
        public bool IsInvoking(string methodName) => Engine.invokes.Any(i => i.target == this && i.method == methodName);

        // Unity finds a script's messages by name, private ones too.
        internal void Send(string message, params object[] arguments) =>
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, arguments);
    }

    public static class Time
    {
        public static float deltaTime => 1f / 60;
        /// <summary>Host side: seconds since the program began.</summary>
        public static float time { get; internal set; }
    }

    public enum KeyCode { A, D, W, Space }

    public static class Input
    {
        /// <summary>Host side: the axes and keys held from the next frame on.</summary>
        public static readonly Dictionary<string, float> axes = new();
        public static readonly HashSet<KeyCode> keys = new();
        static HashSet<KeyCode> heldBefore = new();

        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        public static bool GetKey(KeyCode key) => keys.Contains(key);
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key) && !heldBefore.Contains(key);
        public static bool anyKeyDown => keys.Any(key => !heldBefore.Contains(key));
        internal static void EndFrame() => heldBefore = new(keys);
    }

    public struct Color
    {
        string name;
        public static Color yellow => new Color { name = "yellow" };
        public override string ToString() => name;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) => Console.Error.WriteLine($"DrawRay {start} {dir} {color}");
    }

    /// <summary>Host side: what Unity's player does around the scripts, one frame at a time.</summary>
    public static class Engine
    {
        /// <summary>The scenes the host lays out, by name.</summary>
        public static readonly Dictionary<string, Action> scenes = new();
        internal static readonly List<GameObject> objects = new();
        internal static readonly List<(float due, MonoBehaviour target, string method)> invokes = new();
        internal static string sceneToLoad;

        /// <summary>Empties the scene (objects, pending Invokes, contacts) and lays the named one out anew.</summary>
        public static void Load(string scene)
        {
            objects.Clear();
            invokes.Clear();
            Physics.contacts.Clear();
            Console.WriteLine($"{scene}: scene loaded");
            scenes[scene]();
        }

        public static void Run(float seconds)
        {
            for (int frame = (int)Math.Round(seconds / Time.deltaTime); frame > 0; frame--) Frame();
        }

        public static void Frame()
        {
            Time.time += Time.deltaTime;
            var behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var behaviour in behaviours.Where(b => b.live && !b.started))
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
            Physics.Step();
            foreach (var behaviour in behaviours.Where(b => b.live && b.started)) behaviour.Send("Update");
            // An Invoke runs when due, also on a disabled behaviour or a hidden object.
            foreach (var call in invokes.Where(i => i.due <= Time.time + 0.001f).OrderBy(i => i.due).ToList())
            {
                invokes.Remove(call);
                call.target.Send(call.method);
            }
            Input.EndFrame();
            if (sceneToLoad is string scene)
            {
                sceneToLoad = null;
                Load(scene);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => Engine.sceneToLoad = sceneName;
    }
}
