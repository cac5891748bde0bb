// Stand-in for the game engine's player loop (UnityEngine): scenes by build index and name, frames,
// messages found by name, coroutines, animations and keys. The example program and the tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static int building;
        private static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        internal static int pendingLevel = -1;

        public static IEnumerable<GameObject> Objects { get { return objects.Where(o => !o.destroyed).ToArray(); } }
        public static int loadedLevel { get; private set; }
        public static bool quit { get; internal set; }
        public static int errors { get; private set; }

        public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }
        internal static int SceneIndex(string name) { return scenes.FindIndex(s => s.Key == name); }

        // Starts afresh: no scenes, objects, saved values or time, as a new run of the program.
        public static void Reset()
        {
            Remove(objects.ToArray());
            scenes.Clear();
            PlayerPrefs.DeleteAll();
            Time.timeScale = 1;
            Time.time = 0;
            Random.source = new System.Random(1);
            pendingLevel = -1;
            quit = false;
            errors = 0;
        }

        public static void Load(int index)
        {
            pendingLevel = -1;
            Remove(objects.ToArray());
            loadedLevel = index;
            building++;
            scenes[index].Value();
            building--;
            foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) Refresh(go);
            foreach (Component c in Live()) Send(c, "OnLevelWasLoaded", index);
        }

        // One frame of the given length in seconds.
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (Component c in Live())
                if (!c.started && Alive(c)) { c.started = true; Send(c, "Start"); }
            // FixedUpdate runs once per frame here, whatever the frame's length, while Unity runs
            // it at a fixed step, zero or more times a frame.
            if (Time.timeScale > 0) Call("FixedUpdate");
            // LateUpdate is never sent in this loop, unlike Unity's.
            Call("Update");
            foreach (Coroutine c in coroutines.ToArray()) Step(c);
            coroutines.RemoveAll(c => c.done);
            foreach (Component c in Live()) c.Tick();
            Input.down.Clear();
            if (pendingLevel >= 0) Load(pendingLevel);
        }

        public static void Press(KeyCode key) { Input.down.Add(key); }
        public static void Hold(KeyCode key) { Input.down.Add(key); Input.held.Add(key); }
        public static void Release(KeyCode key) { Input.held.Remove(key); }

        private static void Call(string message)
        {
            foreach (Component c in Live()) if (Alive(c)) Send(c, message);
        }

        private static Component[] Live()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.ToArray()).Where(Alive).ToArray();
        }

        private static bool Alive(Component c)
        {
            Behaviour b = c as Behaviour;
            return !c.destroyed && c.gameObject.activeInHierarchy && (b == null || b.enabled);
        }

        internal static void Remove(params GameObject[] gos)
        {
            foreach (GameObject go in gos)
            {
                // Removed objects get no OnDisable or OnDestroy here; Unity sends both before they
                // go.
                go.destroyed = true;
                objects.Remove(go);
                foreach (Component c in go.components) c.destroyed = true;
                foreach (Coroutine c in coroutines) if (c.owner.gameObject == go) c.done = true;
                Remove(go.transform.children.Select(t => t.gameObject).ToArray());
            }
        }

        // Wakes or puts to sleep an object and its children after its place or state changed.
        internal static void Refresh(GameObject go)
        {
            if (building > 0) return;
            bool active = go.activeInHierarchy;
            if (active != go.wasActive)
            {
                go.wasActive = active;
                foreach (Component c in go.components.ToArray())
                {
                    if (active) { Wake(c); continue; }
                    if (c is Behaviour && ((Behaviour)c).enabled && c.awoken) Send(c, "OnDisable");
                    foreach (Coroutine r in coroutines) if (r.owner == c) r.done = true;
                }
            }
            foreach (Transform child in go.transform.children.ToArray()) Refresh(child.gameObject);
        }

        internal static void Wake(Component c)
        {
            if (!c.awoken) { c.awoken = true; Send(c, "Awake"); }
            Behaviour b = c as Behaviour;
            if (b != null && b.enabled && c.gameObject.activeInHierarchy) Send(c, "OnEnable");
        }

        internal static MethodInfo Find(Type type, string name)
        {
            string key = type.FullName + "." + name;
            MethodInfo found;
            if (methods.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            return methods[key] = found;
        }

        // Calls the method of that name, with the value where it takes one; false where there is none.
        internal static bool Send(Component c, string message, object value = null)
        {
            MethodInfo m = c is MonoBehaviour ? Find(c.GetType(), message) : null;
            if (m == null) return false;
            try { m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value }); }
            catch (TargetInvocationException e) { Error(message + " of " + c.GetType().Name + " on " + c.name + ": " + e.InnerException); }
            return true;
        }

        internal static void Error(string text)
        {
            errors++;
            Console.Error.WriteLine("error: " + text);
        }

        internal static Coroutine Start(Coroutine c)
        {
            coroutines.Add(c);
            Step(c);
            return c;
        }

        private static void Step(Coroutine c)
        {
            if (c.done) return;
            if (c.child != null && !c.child.done) return;
            c.child = null;
            if (c.wait > 0 && (c.wait -= Time.deltaTime) > 0) return;
            c.wait = 0;
            try
            {
                if (!c.routine.MoveNext()) { c.done = true; return; }
            }
            catch (Exception e) { c.done = true; Error("coroutine of " + c.owner.name + ": " + e); return; }
            object current = c.routine.Current;
            if (current is WaitForSeconds) c.wait = ((WaitForSeconds)current).seconds;
            c.child = current as Coroutine;
        }
    }
}
