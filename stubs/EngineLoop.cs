// Stand-in for Unity's player loop and scene loading: it calls the scripts' Awake, Start, Update,
// coroutines and OnDestroy the way Unity does, copies objects for Instantiate and loads the scenes
// that the host program builds. The host sets scenes (the build list) and build (a scene's objects).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        public static string[] scenes = new string[0];
        public static Action<string> build;
        internal static string activeScene, pendingScene;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<GameObject> destroying = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly HashSet<string> errors = new HashSet<string>();
        static bool loading;
        static double time;
        const BindingFlags Methods = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        class Routine
        {
            public MonoBehaviour owner;
            public string name;
            public IEnumerator body;
            public double resumeAt;
        }

        // A fresh start, as a new run of the program: every object of the last one is gone.
        public static void Reset()
        {
            foreach (GameObject g in Objects()) g.destroyed = true;
            roots.Clear(); destroying.Clear(); routines.Clear(); errors.Clear();
            activeScene = pendingScene = null;
            time = 0;
            Time.timeScale = 1f;
        }

        // A prefab lies outside the scene and never runs; its copies do.
        public static GameObject Prefab(string name)
        {
            GameObject g = new GameObject(name) { prefab = true };
            roots.Remove(g);
            return g;
        }

        // Every object of the scene, parents before their children, in the order they were made.
        public static List<GameObject> Objects()
        {
            List<GameObject> all = new List<GameObject>();
            foreach (GameObject root in roots) AddTree(root, all);
            return all;
        }
        static void AddTree(GameObject g, List<GameObject> all)
        {
            all.Add(g);
            foreach (Transform child in g.transform.children) AddTree(child.gameObject, all);
        }

        static IEnumerable<MonoBehaviour> Scripts(GameObject g)
        {
            foreach (Component c in g.components.ToArray()) if (c is MonoBehaviour script) yield return script;
        }

        static bool InScene(GameObject g)
        {
            while (g.transform.parent != null) g = g.transform.parent.gameObject;
            return !g.prefab && !g.destroyed;
        }

        // Awake runs once, when a script is on an active object of the scene.
        internal static void Awaken(GameObject g)
        {
            if (loading || !g.activeInHierarchy || !InScene(g)) return;
            List<GameObject> tree = new List<GameObject>();
            AddTree(g, tree);
            foreach (GameObject o in tree)
                foreach (MonoBehaviour script in Scripts(o))
                    if (o.activeInHierarchy && !script.awoken)
                    {
                        script.awoken = true;
                        Invoke(script, "Awake");
                    }
        }

        // Calls a script's method by name, with any access, and prints what it throws in one line,
        // each different line once, as Unity's console does. False when it has no such method.
        public static bool Invoke(object target, string method, params object[] args)
        {
            MethodInfo m = Array.Find(target.GetType().GetMethods(Methods), c => c.Name == method && c.GetParameters().Length == args.Length);
            if (m == null) return false;
            try { m.Invoke(target, args); }
            catch (TargetInvocationException e) { Report(e.InnerException, target.GetType().Name + "." + method); }
            return true;
        }
        static void Report(Exception e, string where)
        {
            string line = e.GetType().Name + ": " + e.Message + " (" + where + ")";
            if (errors.Add(line)) Console.WriteLine(line);
        }

        internal static void StartCoroutine(MonoBehaviour owner, string name)
        {
            MethodInfo m = owner.GetType().GetMethod(name, Methods);
            if (m == null) { Report(new ArgumentException("Coroutine '" + name + "' couldn't be started"), owner.GetType().Name); return; }
            Routine r = new Routine { owner = owner, name = name, body = (IEnumerator)m.Invoke(owner, null) };
            routines.Add(r);
            Step(r);
        }
        internal static void StopCoroutine(MonoBehaviour owner, string name)
        {
            routines.RemoveAll(r => r.owner == owner && r.name == name);
        }
        static void Step(Routine r)
        {
            try
            {
                if (!r.body.MoveNext()) { routines.Remove(r); return; }
            }
            catch (Exception e) { Report(e, r.owner.GetType().Name + "." + r.name); routines.Remove(r); return; }
            WaitForSeconds wait = r.body.Current as WaitForSeconds;
            r.resumeAt = time + (wait == null ? 0 : wait.seconds);
        }

        // One frame: Time.deltaTime is the step scaled by Time.timeScale; Start for new scripts,
        // Update for enabled scripts on active objects, then the coroutines whose wait is over,
        // then what was destroyed or loaded during the frame.
        public static void Frame(float step)
        {
            Time.deltaTime = step * Time.timeScale;
            time += Time.deltaTime;
            StartPass();
            foreach (GameObject g in Objects())
                foreach (MonoBehaviour script in Scripts(g))
                    if (script.started && script.enabled && g.activeInHierarchy && !g.destroyed) Invoke(script, "Update");
            foreach (Routine r in routines.ToArray())
                if (routines.Contains(r) && !r.owner.dead && r.resumeAt <= time + 1e-6) Step(r);
            EndFrame();
        }
        static void StartPass()
        {
            foreach (GameObject g in Objects())
                foreach (MonoBehaviour script in Scripts(g))
                    if (script.awoken && !script.started && script.enabled && g.activeInHierarchy && !g.destroyed)
                    {
                        script.started = true;
                        Invoke(script, "Start");
                    }
        }

        internal static void Destroy(GameObject g)
        {
            if (!g.destroyed && !destroying.Contains(g)) destroying.Add(g);
        }

        // The end of a frame: destroyed objects go, with their children and coroutines; a scene
        // asked for by LoadScene replaces the scene, and its scripts get Awake and Start.
        public static void EndFrame()
        {
            while (true)
            {
                while (destroying.Count > 0)
                {
                    GameObject g = destroying[0];
                    destroying.RemoveAt(0);
                    Kill(g);
                }
                routines.RemoveAll(r => r.owner.dead);
                if (pendingScene == null) return;
                Load();
            }
        }
        static void Kill(GameObject g)
        {
            if (g.destroyed) return;
            List<GameObject> tree = new List<GameObject>();
            AddTree(g, tree);
            foreach (GameObject o in tree) o.destroyed = true;
            foreach (GameObject o in tree)
                foreach (MonoBehaviour script in Scripts(o))
                    if (script.awoken) Invoke(script, "OnDestroy");
            if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
            else roots.Remove(g);
        }
        static void Load()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject root in roots.ToArray()) if (!root.keep) Kill(root);
            routines.RemoveAll(r => r.owner.dead);
            activeScene = name;
            loading = true;
            try { build(name); }
            finally { loading = false; }
            foreach (GameObject root in roots.ToArray()) Awaken(root);
            StartPass();
        }

        // Instantiate: the object with its children, their components and the public fields of
        // those; references into the original point at the copy's own parts.
        internal static GameObject Clone(GameObject original, Transform parent)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(original, map);
            copy.name = original.name + "(Clone)";
            if (parent != null) copy.transform.parent = parent;
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component from && !(from is Transform))
                    foreach (FieldInfo f in from.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                        f.SetValue(pair.Value, Remap(f.GetValue(from), map));
            return copy;
        }
        static GameObject CopyTree(GameObject g, Dictionary<Object, Object> map)
        {
            GameObject c = new GameObject(g.name) { tag = g.tag, active = g.active };
            c.transform.position = g.transform.position;
            map[g] = c;
            map[g.transform] = c.transform;
            foreach (Component part in g.components)
                if (!(part is Transform))
                {
                    Component copy = (Component)Activator.CreateInstance(part.GetType());
                    copy.gameObject = c;
                    c.components.Add(copy);
                    map[part] = copy;
                }
            foreach (Transform child in g.transform.children.ToArray()) CopyTree(child.gameObject, map).transform.parent = c.transform;
            return c;
        }
        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object mine) ? mine : o;
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
                return copy;
            }
            return value;
        }
    }
}
