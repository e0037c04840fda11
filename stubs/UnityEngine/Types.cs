// Stand-in for the Unity engine, not Unity itself: vectors, random numbers, plain 2D physics, touch
// input, PlayerPrefs in a text file, and the animator, audio and UI parts that the game's scripts call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 left => new Vector2(-1f, 0f);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(Vector2 v, float f) => new Vector2(v.x * f, v.y * f);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

        public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
        {
            float dx = target.x - current.x, dy = target.y - current.y, d = (float)Math.Sqrt(dx * dx + dy * dy);
            if (d <= maxDistanceDelta) return target;
            return new Vector2(current.x + dx / d * maxDistanceDelta, current.y + dy / d * maxDistanceDelta);
        }

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00})", x, y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public static class Random
    {
        static System.Random rng = new System.Random();
        public static void InitState(int seed) => rng = new System.Random(seed);
        /// <summary>
        /// Never returns maxInclusive, since NextDouble stays below 1, unlike Unity, whose float
        /// Range can return its maximum.
        /// </summary>
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)rng.NextDouble() * (maxInclusive - minInclusive);
        public static int Range(int minInclusive, int maxExclusive) => rng.Next(minInclusive, maxExclusive);
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;
        internal Vector2 force;

        /// <summary>Pushes the body over the next physics step, as on a mass of 1.</summary>
        public void AddForce(Vector2 f) => force = force + f;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);
    }

    public struct LayerMask
    {
        public int value;
    }

    /// <summary>
    /// Plain physics: bodies move by their velocity under gravity and stand on the top of solid
    /// boxes; a trigger pair that starts to overlap sends OnTriggerEnter2D to both objects.
    /// </summary>
    public static class Physics2D
    {
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        static List<BoxCollider2D> Boxes() => Engine.Live().Select(g => g.GetComponent<BoxCollider2D>()).Where(b => b != null).ToList();

        static bool Overlap(BoxCollider2D a, BoxCollider2D b) =>
            Math.Abs(a.transform.position.x - b.transform.position.x) * 2 < a.size.x + b.size.x &&
            Math.Abs(a.transform.position.y - b.transform.position.y) * 2 < a.size.y + b.size.y;

        public static bool IsTouchingLayers(Collider2D collider, LayerMask layerMask) =>
            Boxes().Any(o => o != collider && (layerMask.value >> o.gameObject.layer & 1) == 1 && Overlap((BoxCollider2D)collider, o));

        /// <summary>
        /// Bodies land only on the tops of solid boxes and pass through their sides and undersides,
        /// unlike Unity, where solid colliders block from every side.
        /// </summary>
        internal static void Step(float dt)
        {
            List<BoxCollider2D> boxes = Boxes();
            foreach (GameObject go in Engine.Live()) {
                Rigidbody2D body = go.GetComponent<Rigidbody2D>();
                if (body == null) continue;
                body.velocity = body.velocity + body.force * dt;
                body.force = new Vector2();
                body.velocity.y -= 9.81f * body.gravityScale * dt;
                Vector3 from = go.transform.position, to = from + (Vector3)(body.velocity * dt);
                BoxCollider2D box = go.GetComponent<BoxCollider2D>();
                if (box != null && !box.isTrigger && body.velocity.y <= 0) {
                    float half = box.size.y / 2;
                    foreach (BoxCollider2D floor in boxes) {
                        float top = floor.transform.position.y + floor.size.y / 2;
                        if (floor != box && !floor.isTrigger && from.y - half >= top - 0.01f && to.y - half < top &&
                            Math.Abs(to.x - floor.transform.position.x) * 2 < box.size.x + floor.size.x) {
                            to.y = top + half;
                            body.velocity.y = 0;
                        }
                    }
                }
                go.transform.position = to;
            }
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++) {
                    BoxCollider2D a = boxes[i], b = boxes[j];
                    bool body = a.GetComponent<Rigidbody2D>() != null || b.GetComponent<Rigidbody2D>() != null;
                    if (!body || !(a.isTrigger || b.isTrigger) || !a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy || !Overlap(a, b)) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    // Sends only OnTriggerEnter2D, unlike Unity, which also sends OnTriggerStay2D
                    // and OnTriggerExit2D, and OnCollisionEnter2D for solid pairs.
                    Engine.Message(a.gameObject, "OnTriggerEnter2D", b);
                    Engine.Message(b.gameObject, "OnTriggerEnter2D", a);
                }
            touching = now;
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    /// <summary>The touches on the screen, set by the host.</summary>
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
    }

    /// <summary>Kept as key=value lines in PlayerPrefs.txt in the working folder.</summary>
    public static class PlayerPrefs
    {
        const string path = "PlayerPrefs.txt";
        static Dictionary<string, float> prefs = File.Exists(path)
            ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => float.Parse(p[1], CultureInfo.InvariantCulture))
            : new Dictionary<string, float>();

        /// <summary>
        /// Writes the file on every change, unlike Unity, which writes to disk on PlayerPrefs.Save
        /// or when the application quits.
        /// </summary>
        static void Save() => File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value.ToString(CultureInfo.InvariantCulture)));

        public static float GetFloat(string key, float defaultValue = 0f) => prefs.TryGetValue(key, out float v) ? v : defaultValue;

        public static void SetFloat(string key, float value)
        {
            if (prefs.TryGetValue(key, out float old) && old == value) return;
            prefs[key] = value;
            Save();
        }

        public static void DeleteKey(string key)
        {
            prefs.Remove(key);
            Save();
        }

        public static void DeleteAll()
        {
            prefs.Clear();
            Save();
        }
    }

    /// <summary>Keeps the triggers and bools set on it.</summary>
    public class Animator : Behaviour
    {
        public List<string> triggers = new List<string>();
        public Dictionary<string, bool> bools = new Dictionary<string, bool>();
        /// <summary>
        /// Only records the name, unlike Unity, where a trigger drives an animation and is consumed
        /// by a transition.
        /// </summary>
        public void SetTrigger(string name) => triggers.Add(name);
        public void SetBool(string name, bool value) => bools[name] = value;
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    /// <summary>The speaker: prints the name of each clip played.</summary>
    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound " + clip.name);
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        float fill = 1f;
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0f, 1f); }
    }
}
