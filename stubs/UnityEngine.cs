// Stand-in for the Unity engine (UnityEngine), the host of the game's scripts. It is not Unity:
// only the members that src/, Play/ and the tests call, no rendering, physics, sound output or
// animation clips. EngineLoop runs the scripts frame by frame the way Unity calls them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Imitates the UnityEngine types the game scripts use. Objects, their components and the
    /// transform tree live in plain lists, and creation, activation and destruction go through
    /// EngineLoop.
    /// </summary>
    public class Object
    {
        string objectName;
        internal bool destroyed;
        public virtual string name { get { return objectName; } set { objectName = value; } }
        internal virtual bool dead { get { return destroyed; } }

        // As in Unity, a destroyed object equals null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.dead, bNull = b is null || b.dead;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = EngineLoop.Clone(original, null);
            copy.transform.position = position;
            EngineLoop.Awaken(copy);
            return copy;
        }
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            GameObject copy = EngineLoop.Clone(original, parent);
            EngineLoop.Awaken(copy);
            return copy;
        }
        public static void Destroy(Object obj)
        {
            // Only a GameObject is destroyed here and a component passed in is ignored, unlike
            // Unity, which removes that component from its object.
            if (obj is GameObject g) EngineLoop.Destroy(g);
        }
        public static void DontDestroyOnLoad(Object obj)
        {
            if (obj is GameObject g) g.keep = true;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        internal override bool dead { get { return gameObject.destroyed; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        public void StartCoroutine(string methodName) { EngineLoop.StartCoroutine(this, methodName); }
        public void StopCoroutine(string methodName) { EngineLoop.StopCoroutine(this, methodName); }
    }

    public class Transform : Component
    {
        /// <summary>
        /// A plain field: moving a parent leaves its children where they are, unlike Unity, where
        /// position is in world space and children follow their parent.
        /// </summary>
        public Vector3 position;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null) parentTransform.children.Remove(this); else EngineLoop.roots.Remove(gameObject);
                parentTransform = value;
                // Setting parent to null throws here, unlike Unity, where it makes the object a
                // root.
                value.children.Add(this);
            }
        }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true, keep, prefab;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            EngineLoop.roots.Add(this);
        }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public void SetActive(bool value)
        {
            active = value;
            EngineLoop.Awaken(this);
        }
        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T found) return found;
            return default(T);
        }
        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in components) if (c is T one) found.Add(one);
            return found.ToArray();
        }
        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            EngineLoop.Awaken(this);
            return c;
        }
        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined gives null here, unlike Unity, which throws.
            foreach (GameObject g in EngineLoop.Objects()) if (g.tag == tag && g.activeInHierarchy) return g;
            return null;
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        // Unity compares vectors to within 1e-5.
        public static bool operator ==(Vector3 a, Vector3 b)
        {
            float dx = a.x - b.x, dy = a.y - b.y, dz = a.z - b.z;
            return dx * dx + dy * dy + dz * dz < 1e-10f;
        }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
        public override bool Equals(object other) { return other is Vector3 v && this == v; }
        public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float dx = target.x - current.x, dy = target.y - current.y, dz = target.z - current.z;
            float distance = (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
            if (distance <= maxDistanceDelta || distance == 0f) return target;
            float k = maxDistanceDelta / distance;
            return new Vector3(current.x + dx * k, current.y + dy * k, current.z + dz * k);
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity { get { return new Quaternion(); } }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    // Kept in memory for the run of the program.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) { return ints.TryGetValue(key, out int v) ? v : 0; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static bool HasKey(string key) { return ints.ContainsKey(key); }
        public static void DeleteAll() { ints.Clear(); }
    }

    // The console: on standard error, a message repeated at once is written once.
    public static class Debug
    {
        static string last;
        public static void Log(object message)
        {
            string line = "" + message;
            if (line != last) Console.Error.WriteLine(line);
            last = line;
        }
    }

    // Records what the scripts ask for; the stand-in plays no clips.
    public class Animator : Behaviour
    {
        public string state;
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void Play(string stateName) { state = stateName; }
        public void SetBool(string boolName, bool value) { bools[boolName] = value; }
        public bool GetBool(string boolName) { return bools.TryGetValue(boolName, out bool v) && v; }
    }

    public class Collider2D : Behaviour { }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    // A blank placeholder: the game has no art here.
    public class Sprite : Object { }

    // Screen and world coordinates are the same.
    public class Camera : Behaviour
    {
        public static Camera main = new Camera();
        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
    }

    public static class Input
    {
        public static Vector3 mousePosition;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Application
    {
        /// <summary>
        /// Prints a line to standard output instead of opening the link, unlike Unity; the tests
        /// count these lines through Game.Printed.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("URL opened: " + url); }
    }
}
