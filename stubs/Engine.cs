// A stand-in for part of the Unity engine, not the engine: behaviours, game objects, coroutines,
// scenes and the frame loop, only as far as the game's scripts and the player use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The engine's side of the host: the scenes it can build, the objects of the loaded one, the
    /// frame loop and the input state. The player registers the scenes and drives the frames.
    /// </summary>
    public static class Host
    {
        public const double Step = 1.0 / 60;

        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
        public static TextWriter Output = Console.Out;
        public static string Scene;
        public static double Clock;
        internal static double ScaledClock;
        internal static long Frame;
        internal static string PendingScene;
        internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
        internal static readonly HashSet<KeyCode> Held = new HashSet<KeyCode>(), Down = new HashSet<KeyCode>(), Up = new HashSet<KeyCode>();

        public static void Print(string what) => Output.WriteLine($"[{Clock,8:0.00}] {what}");

        public static void KeyDown(KeyCode key)
        {
            Held.Add(key);
            Down.Add(key);
        }

        public static void KeyUp(KeyCode key)
        {
            Held.Remove(key);
            Up.Add(key);
        }

        /// <summary>Drops every object of the scene with its coroutines, then builds the named one.</summary>
        public static void Load(string name)
        {
            Behaviours.Clear();
            Coroutines.Clear();
            PendingScene = null;
            Scene = name;
            Print("scene " + name);
            Scenes[name]();
        }

        /// <summary>One frame: Start, Update, coroutines, end-of-frame coroutines, then a scene load.</summary>
        public static void RunFrame()
        {
            Frame++;
            Clock += Step;
            ScaledClock += Time.deltaTime;
            // Start is called for every behaviour not yet started, even one that is disabled or on
            // a hidden object. Unity calls Start only once the script is enabled and its object is
            // active.
            foreach (var b in Behaviours.ToList().Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (var b in Behaviours.ToList().Where(b => b.enabled && b.gameObject.activeSelf))
            {
                Call(b, "Update");
            }
            // Coroutines here belong to no object and keep running when their object is hidden. In
            // Unity, deactivating a game object stops its coroutines.
            foreach (var c in Coroutines.ToList().Where(c => !c.AtEndOfFrame && c.Due()))
            {
                c.Advance();
            }
            foreach (var c in Coroutines.ToList().Where(c => c.AtEndOfFrame))
            {
                c.Advance();
            }
            Down.Clear();
            Up.Clear();
            if (PendingScene != null)
            {
                Load(PendingScene);
            }
        }

        public static void Run(double seconds)
        {
            for (long n = (long)Math.Round(seconds / Step); n > 0; n--)
            {
                RunFrame();
            }
        }

        static void Call(MonoBehaviour b, string method)
        {
            b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
                ?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public class Object
    {
        public string name;

        /// <summary>Sets a value that the screen shows, printing the change when there is one.</summary>
        protected void Show<T>(ref T field, T value, Func<string> change)
        {
            if (!EqualityComparer<T>.Default.Equals(field, value)) Host.Print(name + change());
            field = value;
        }
    }

    public class Behaviour : Object
    {
        bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set => Show(ref isEnabled, value, () => value ? " enabled" : " disabled");
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public GameObject gameObject { get; internal set; }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine(routine);
            Host.Coroutines.Add(coroutine);
            coroutine.Advance();
            return coroutine;
        }

        public void StopCoroutine(Coroutine routine) => Host.Coroutines.Remove(routine);

        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
    }

    public class GameObject : Object
    {
        internal readonly List<MonoBehaviour> components = new List<MonoBehaviour>();

        bool active = true;

        public bool activeSelf => active;
        public Transform transform { get; } = new Transform();

        public GameObject(string name)
        {
            this.name = name;
        }

        public void SetActive(bool value) => Show(ref active, value, () => value ? " shown" : " hidden");

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            var component = new T { name = typeof(T).Name, gameObject = this };
            components.Add(component);
            Host.Behaviours.Add(component);
            return component;
        }
    }

    public class Transform
    {
        public Vector3 position;

        public void Translate(Vector3 by) => position = new Vector3(position.x + by.x, position.y + by.y, position.z + by.z);
    }

    /// <summary>A running coroutine and what it waits on.</summary>
    public class Coroutine
    {
        readonly IEnumerator routine;
        double due;
        long yieldedIn;
        internal bool AtEndOfFrame;

        internal Coroutine(IEnumerator routine)
        {
            this.routine = routine;
        }

        internal bool Due() => yieldedIn < Host.Frame && Host.ScaledClock >= due - 1e-9;

        internal void Advance()
        {
            AtEndOfFrame = false;
            if (!routine.MoveNext())
            {
                Host.Coroutines.Remove(this);
                return;
            }
            yieldedIn = Host.Frame;
            due = Host.ScaledClock + (routine.Current is WaitForSeconds wait ? wait.seconds : 0);
            AtEndOfFrame = routine.Current is WaitForEndOfFrame;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitForEndOfFrame
    {
    }

    public static class Time
    {
        public static float timeScale = 1;

        /// <summary>
        /// A fixed 1/60 second frame scaled by timeScale. In Unity, deltaTime follows the real
        /// length of each frame.
        /// </summary>
        public static float deltaTime => (float)(Host.Step * timeScale);
    }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Host.Held.Contains(key);

        public static bool GetKeyDown(KeyCode key) => Host.Down.Contains(key);

        public static bool GetKeyUp(KeyCode key) => Host.Up.Contains(key);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Takes effect at the end of the frame; a name that no scene was registered under is an error.</summary>
        public static void LoadScene(string name)
        {
            // This stub throws here, while Unity logs an error for a scene that is not in the
            // build.
            if (!Host.Scenes.ContainsKey(name)) throw new ArgumentException("Scene '" + name + "' is not in the build.");
            Host.PendingScene = name;
        }
    }
}
