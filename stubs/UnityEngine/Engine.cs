// Stand-in for the Unity engine: the player loop that the host drives one frame at a time (60
// frames a second of game time), with scene loading, messages found by name, time, PlayerPrefs,
// Resources, Debug and Application.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Invocation { internal MonoBehaviour owner; internal string method; internal float at, rate; }

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<Invocation> invokes = new List<Invocation>();
        static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        internal static bool building;
        internal static int pendingLevel = -1;
        static int frame;

        /// <summary>The objects of the loaded scene and those kept across loads.</summary>
        public static GameObject[] Objects { get { return objects.ToArray(); } }

        /// <summary>Takes an object and its children out of the scene, as a prefab asset.</summary>
        public static GameObject Prefab(GameObject go)
        {
            var all = new List<GameObject>();
            Collect(go, all);
            foreach (GameObject x in all) { x.inScene = false; objects.Remove(x); }
            return go;
        }

        public static void Frame()
        {
            frame++;
            // deltaTime is fixed at timeScale/60 each frame; in Unity it follows the real frame
            // duration.
            Time.deltaTime = Time.timeScale / 60f;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour mb in Behaviours())
                if (!mb.started && Live(mb)) { mb.started = true; Send(mb, "Start", null); }
            foreach (MonoBehaviour mb in Behaviours())
                if (mb.started && Live(mb)) Send(mb, "Update", null);
            foreach (Coroutine c in coroutines.ToArray())
                if (!c.done && frame >= c.frame && Due(c.waitUntil)) Step(c);
            coroutines.RemoveAll(c => c.done);
            foreach (Invocation i in invokes.ToArray())
            {
                if (i.owner.destroyed) { invokes.Remove(i); continue; }
                if (!Due(i.at) || !invokes.Contains(i)) continue;
                if (i.rate < 0) invokes.Remove(i); else i.at += i.rate;
                Send(i.owner, i.method, null);
            }
            foreach (var d in destroys.ToArray())
                if (Due(d.Value)) { destroys.Remove(d); DestroyNow(d.Key); }
            if (pendingLevel >= 0) Load();
            Input.EndFrame();
        }

        // A time is due on the frame nearest to it: summing 1/60 in floats runs a little late.
        static bool Due(float at) { return Time.time >= at - 0.5f / 60f; }

        static bool Live(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy; }

        static List<MonoBehaviour> Behaviours()
        {
            var all = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour) all.Add((MonoBehaviour)c);
            return all;
        }

        internal static void Step(Coroutine c)
        {
            if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; return; }
            try
            {
                if (!c.routine.MoveNext()) { c.done = true; return; }
            }
            catch (Exception e) { c.done = true; Console.WriteLine(e); return; }
            // Only WaitForSeconds waits on time; any other yielded value resumes on the next
            // frame, whatever Unity would do for it.
            var wait = c.routine.Current as WaitForSeconds;
            c.waitUntil = wait != null ? Time.time + wait.seconds : 0f;
            c.frame = frame + 1;
        }

        static void Load()
        {
            int level = pendingLevel;
            pendingLevel = -1;
            foreach (GameObject go in objects.ToArray())
                if (!go.transform.root.gameObject.kept) DestroyNow(go);
            building = true;
            SceneManagement.SceneManager.loader(level);
            building = false;
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null) Woken(go);
        }

        internal static void Woken(GameObject root)
        {
            if (building) return;
            var all = new List<GameObject>();
            Collect(root, all);
            foreach (GameObject go in all)
                if (go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray())
                        if (c is MonoBehaviour && !((MonoBehaviour)c).awoken) Wake((MonoBehaviour)c);
        }

        internal static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken) { mb.awoken = true; Send(mb, "Awake", null); }
            if (mb.enabled) Send(mb, "OnEnable", null);
        }

        internal static void Activated(GameObject go, bool active)
        {
            if (building) return;
            foreach (Component c in go.components.ToArray())
            {
                var mb = c as MonoBehaviour;
                if (mb == null) continue;
                if (active) Wake(mb);
                else
                {
                    if (mb.enabled && mb.awoken) Send(mb, "OnDisable", null);
                    foreach (Coroutine co in coroutines) if (co.owner == mb) co.done = true;
                }
            }
        }

        internal static void Collect(GameObject go, List<GameObject> into)
        {
            into.Add(go);
            foreach (Transform child in go.transform.children) Collect(child.gameObject, into);
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj != null) destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            var component = obj as Component;
            if (component != null)
            {
                component.gameObject.components.Remove(component);
                component.destroyed = true;
                return;
            }
            var go = (GameObject)obj;
            var all = new List<GameObject>();
            Collect(go, all);
            foreach (GameObject x in all)
            {
                x.destroyed = true;
                objects.Remove(x);
                foreach (Component c in x.components) c.destroyed = true;
            }
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
        }

        internal static void Send(MonoBehaviour mb, string name, object arg)
        {
            Type type = mb.GetType();
            MethodInfo method;
            if (!methods.TryGetValue(type.FullName + "." + name, out method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (m.Name == name && m.GetParameters().Length <= 1) method = m;
                methods[type.FullName + "." + name] = method;
            }
            if (method == null) return;
            try { method.Invoke(mb, method.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Console.WriteLine(e.InnerException); }
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
    }

    public static class Application
    {
        public static void LoadLevel(int index) { Engine.pendingLevel = index; }
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Prefs live only in memory and are gone when the process ends, unlike Unity, which saves
        /// them to disk.
        /// </summary>
        static Dictionary<string, object> prefs = new Dictionary<string, object>();

        /// <summary>The keys saved so far, for the host's display.</summary>
        public static IEnumerable<string> Keys { get { return prefs.Keys; } }
        public static bool HasKey(string key) { return prefs.ContainsKey(key); }
        public static int GetInt(string key) { object v; return prefs.TryGetValue(key, out v) && v is int ? (int)v : 0; }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static string GetString(string key) { object v; return prefs.TryGetValue(key, out v) && v is string ? (string)v : ""; }
        public static void SetString(string key, string value) { prefs[key] = value; }
    }

    public static class Resources
    {
        public static Object Load(string path)
        {
            if (path == null) return null;
            // Files are read from a Resources folder beside the program rather than from packed
            // assets. The first file of that name with a known extension wins, and a .prefab gives
            // an empty object named after the file.
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            if (!Directory.Exists(folder)) return null;
            foreach (string file in Directory.GetFiles(folder, Path.GetFileName(path) + ".*"))
            {
                string ext = Path.GetExtension(file);
                if (ext == ".xml" || ext == ".txt") return new TextAsset(File.ReadAllText(file)) { name = path };
                if (ext == ".prefab") return Engine.Prefab(new GameObject(Path.GetFileName(path)));
                if (ext == ".png") return new Texture { name = path };
            }
            return null;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Builds scene i; registered by the host in place of the scene files.</summary>
        public static Action<int> loader;
    }
}
