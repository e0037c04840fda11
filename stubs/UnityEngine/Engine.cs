// Stand-in for the Unity engine, not Unity itself: the objects, behaviours, fixed-step frame loop,
// coroutines and scenes that the game's scripts call, run by a host program one 0.02 s frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in Engine.Live())
                foreach (Component c in go.components)
                    if (type.IsInstanceOfType(c) && (!(c is Behaviour b) || b.enabled)) return c;
            return null;
        }

        /// <summary>
        /// Copies only this object's own components, shallowly, and leaves its children behind,
        /// unlike Unity, which clones the whole hierarchy.
        /// </summary>
        public static GameObject Instantiate(GameObject original) =>
            Instantiate(original, original.transform.position, original.transform.rotation);

        /// <summary>Copies the object with its components into the scene.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag, layer = original.layer, activeSelf = original.activeSelf };
            copy.components.Clear();
            foreach (Component c in original.components) {
                Component clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is Transform t) {
                    copy.transform = t;
                    t.children = new List<Transform>();
                    t.parent = null;
                }
                copy.components.Add(clone);
            }
            foreach (Component c in copy.components) c.transform = copy.transform;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        /// <summary>Removes the object at the end of the frame.</summary>
        public static void Destroy(Object obj) => Engine.doomed.Add((GameObject)obj);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public Transform transform;
        public bool activeSelf = true;
        internal bool destroyed;
        internal List<Component> components = new List<Component>();

        /// <summary>A prefab is a template kept outside the scene: never updated or found.</summary>
        public GameObject(string name = "GameObject", bool prefab = false)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (!prefab) Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this, transform = transform };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components)
                if (c is T t) return t;
            return null;
        }

        /// <summary>
        /// Only sets the flag, unlike Unity, which also sends OnEnable or OnDisable to the object's
        /// scripts.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public bool CompareTag(string tag) => this.tag == tag;
        public static GameObject Find(string name) => Engine.Live().Find(g => g.name == name);
        /// <summary>
        /// Any string works as a tag here, unlike Unity, which throws for a tag not defined in the
        /// project.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.Live().Find(g => g.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        /// <summary>
        /// Returns nothing, unlike Unity, whose StartCoroutine returns a Coroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine);
    }

    /// <summary>World position only; children move with their parent.</summary>
    public class Transform : Component
    {
        Vector3 pos;
        public Quaternion rotation;
        public Transform parent { get; internal set; }
        internal List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get => pos;
            set {
                Vector3 step = value - pos;
                pos = value;
                foreach (Transform child in children) child.position += step;
            }
        }

        public Vector3 localPosition
        {
            get => parent == null ? pos : pos - parent.pos;
            set => position = parent == null ? value : parent.pos + value;
        }

        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }

        public void Translate(Vector3 translation) => position += translation;
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForSecondsRealtime
    {
        internal float seconds;
        public WaitForSecondsRealtime(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float time, deltaTime, fixedUnscaledTime, timeScale = 1f;
    }

    public static class Application
    {
        public static void Quit()
        {
            Engine.quit = true;
            Console.WriteLine("quit");
        }
    }

    /// <summary>The loop that the host runs: Start, FixedUpdate and physics, Update, coroutines, LateUpdate.</summary>
    public static class Engine
    {
        public const double frame = 0.02;
        public static bool quit;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<GameObject> doomed = new List<GameObject>();
        static double clock, unscaled;
        static List<Routine> routines = new List<Routine>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static List<GameObject> Live() => objects.FindAll(g => g.activeInHierarchy);

        public static void Run(double seconds)
        {
            for (int i = 0; i < Math.Round(seconds / frame) && !quit; i++) Frame();
        }

        /// <summary>
        /// Each frame is a fixed 0.02 s with at most one FixedUpdate, unlike Unity, whose frames
        /// vary in length and may run FixedUpdate several times or not at all.
        /// </summary>
        public static void Frame()
        {
            Load();
            Time.deltaTime = (float)(frame * Time.timeScale);
            clock += frame * Time.timeScale;
            unscaled += frame;
            Time.time = (float)clock;
            Time.fixedUnscaledTime = (float)unscaled;
            Send("Start");
            if (Time.timeScale > 0) {
                Send("FixedUpdate");
                Physics2D.Step(Time.deltaTime);
            }
            Send("Update");
            foreach (Routine r in routines.ToArray())
                if (!r.owner.gameObject.activeInHierarchy || (r.real ? unscaled : clock) >= r.until - 1e-6 && !Advance(r)) routines.Remove(r);
            Send("LateUpdate");
            foreach (GameObject go in doomed) {
                go.destroyed = true;
                objects.Remove(go);
            }
            doomed.Clear();
            Load();
        }

        /// <summary>Builds the scene that LoadScene asked for, in place of the current one.</summary>
        static void Load()
        {
            if (SceneManager.pending == null) return;
            string scene = SceneManager.pending;
            SceneManager.pending = null;
            objects.ForEach(g => g.destroyed = true);
            objects.Clear();
            routines.Clear();
            SceneManager.active = scene;
            Console.WriteLine("scene " + scene);
            SceneManager.scenes[scene]();
        }

        /// <summary>Sends the message to every enabled behaviour of the live objects, starting new ones first.</summary>
        static void Send(string message)
        {
            foreach (GameObject go in Live())
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour b && b.enabled && go.activeInHierarchy) {
                        if (!b.started) {
                            b.started = true;
                            Call(b, "Start");
                        }
                        if (message != "Start") Call(b, message);
                    }
        }

        internal static void Message(GameObject go, string message, object arg)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour b) Call(b, message, arg);
        }

        static void Call(MonoBehaviour b, string message, object arg = null)
        {
            if (!methods.TryGetValue((b.GetType(), message), out MethodInfo m))
                methods[(b.GetType(), message)] = m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            try {
                if (m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg }) is IEnumerator it) StartRoutine(b, it);
            } catch (TargetInvocationException e) {
                Console.Error.WriteLine(e.InnerException);
            }
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator it)
        {
            Routine r = new Routine { owner = owner, it = it };
            if (Advance(r)) routines.Add(r);
        }

        /// <summary>Runs the routine to its next yield; WaitForSeconds waits in scaled time, WaitForSecondsRealtime in real time.</summary>
        static bool Advance(Routine r)
        {
            try {
                if (!r.it.MoveNext()) return false;
            } catch (Exception e) {
                Console.Error.WriteLine(e);
                return false;
            }
            r.real = r.it.Current is WaitForSecondsRealtime;
            r.until = r.it.Current is WaitForSecondsRealtime t ? unscaled + t.seconds : clock + (r.it.Current is WaitForSeconds w ? w.seconds : 0);
            return true;
        }

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator it;
            public double until;
            public bool real;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>What the host registers: a builder for each scene name.</summary>
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string pending;
        public static string active;
        public static void LoadScene(string sceneName) => pending = sceneName;
    }
}
