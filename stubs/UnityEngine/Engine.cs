// Stand-in for the Unity engine (a host that is not rebuilt here): the frame loop that calls the
// scripts' Awake, Start, Update and OnGUI, coroutines, trigger contacts, scene loading, time,
// keys, saved preferences and the log. Engine, Input.Set and SceneManager.scenes are the host's
// handles on it; the rest are only the members the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float resume)> coroutines = new List<(MonoBehaviour, IEnumerator, float)>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Every log line, scene load and change of a UI text.</summary>
        public static event Action<string> Output;
        internal static void Write(string line) => Output?.Invoke(line);

        /// <summary>Takes a template object out of the scene, as a prefab asset is.</summary>
        public static GameObject Asset(GameObject go)
        {
            objects.Remove(go);
            foreach (Transform t in go.transform.Descendants()) objects.Remove(t.gameObject);
            return go;
        }

        /// <summary>Calls the named method with the argument, or with none, if the component has it.</summary>
        internal static object Call(object target, string method, object value = null)
        {
            if (!methods.TryGetValue((target.GetType(), method), out MethodInfo m))
                methods[(target.GetType(), method)] = m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null || m.GetParameters().Length > 1) return null;
            try { return m.Invoke(target, m.GetParameters().Length == 1 ? new[] { value } : null); }
            catch (TargetInvocationException e) { Debug.Log("Exception in " + target.GetType().Name + "." + method + ": " + e.InnerException); return null; }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine) => Step(owner, routine);

        internal static void StopCoroutine(MonoBehaviour owner, string methodName) =>
            coroutines.RemoveAll(r => r.owner == owner && r.routine.GetType().Name.StartsWith("<" + methodName + ">"));

        static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            bool more;
            try { more = routine.MoveNext(); }
            catch (Exception e) { Debug.Log("Exception in coroutine of " + owner.GetType().Name + ": " + e); return; }
            if (more) coroutines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        /// <summary>Runs one frame of fixed length.</summary>
        public static void Frame()
        {
            // Each frame advances by the fixed step of 0.02 seconds times timeScale, unlike Unity,
            // whose deltaTime follows the real time between frames.
            Time.deltaTime = Time.step * Time.timeScale;
            Time.time += Time.deltaTime;
            var live = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).ToList();
            foreach (var c in live.OfType<MonoBehaviour>().Where(c => !c.awoken).ToList()) { c.awoken = true; Call(c, "Awake"); }
            live = live.Where(c => !c.destroyed).ToList();
            foreach (var c in live.OfType<MonoBehaviour>().Where(c => c.enabled && !c.started).ToList()) { c.started = true; Call(c, "Start"); }
            foreach (var c in live.OfType<MonoBehaviour>()) if (c.enabled && !c.destroyed && c.started) Call(c, "Update");
            var due = coroutines.Where(r => Time.time >= r.resume - 1e-4f || !r.owner.gameObject.activeInHierarchy || r.owner.destroyed).ToList();
            foreach (var r in due)
            {
                coroutines.Remove(r);
                if (!r.owner.destroyed && r.owner.gameObject.activeInHierarchy) Step(r.owner, r.routine);
            }
            Physics();
            // OnGUI runs once per frame here, while Unity may call it several times per frame,
            // once per GUI event.
            foreach (var c in live.OfType<MonoBehaviour>()) if (c.enabled && !c.destroyed) Call(c, "OnGUI");
            Input.Next();
            SceneManager.LoadPending();
        }

        /// <summary>Falls bodies with gravity to the ground at y 0, then sends trigger contacts
        /// between overlapping boxes where one of the two is a trigger.</summary>
        static void Physics()
        {
            foreach (Rigidbody b in objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Rigidbody>().ToList())
            {
                if (b.isKinematic) { b.velocity = Vector3.zero; continue; }
                if (b.useGravity) b.velocity.y -= 9.81f * Time.deltaTime;
                Vector3 p = b.transform.position + b.velocity * Time.deltaTime;
                // Unity has no such floor; a body there falls until a collider stops it.
                if (p.y < 0) { p.y = 0; b.velocity.y = 0; }
                b.transform.position = p;
            }
            var colliders = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Collider>().Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if ((colliders[i].isTrigger || colliders[j].isTrigger) && colliders[i].Overlaps(colliders[j]))
                        now.Add((colliders[i], colliders[j]));
            foreach (var pair in now) Contact(pair, touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
            foreach (var pair in touching.Where(p => !now.Contains(p) && p.Item1.enabled && p.Item2.enabled && !p.Item1.destroyed && !p.Item2.destroyed)) Contact(pair, "OnTriggerExit");
            touching = now;
        }

        static void Contact((Collider a, Collider b) pair, string message)
        {
            if (pair.a.destroyed || pair.b.destroyed) return;
            foreach (var c in pair.a.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(c, message, pair.b);
            foreach (var c in pair.b.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(c, message, pair.a);
        }

        /// <summary>Removes every object not kept across loads.</summary>
        internal static void Clear()
        {
            foreach (GameObject g in objects.Where(g => !g.kept && (g.transform.parent == null || !g.transform.parent.gameObject.kept)).ToList()) g.Remove();
            coroutines.RemoveAll(r => r.owner.destroyed);
            touching.Clear();
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        internal const float step = 0.02f;
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public enum KeyCode { A, D, W, S, J, K, Escape }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), last = new HashSet<KeyCode>();

        /// <summary>Presses or releases a key from the next frame on.</summary>
        public static void Set(KeyCode key, bool down) { if (down) held.Add(key); else held.Remove(key); }

        internal static void Next() { last.Clear(); last.UnionWith(held); }
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !last.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && last.Contains(key);
    }

    /// <summary>Saved values, kept in PlayerPrefs.txt in the working folder.</summary>
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values => values ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        static void Set(string key, string value)
        {
            Values[key] = value;
            // Each Set rewrites the whole file at once, whereas Unity keeps changes in memory
            // until PlayerPrefs.Save or the application quits.
            File.WriteAllLines(file, Values.Select(p => p.Key + "\t" + p.Value));
        }

        public static int GetInt(string key) => Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : 0;
        public static float GetFloat(string key) =>
            Values.TryGetValue(key, out string v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0;
        public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Set(key, value.ToString("R", CultureInfo.InvariantCulture));

        public static void DeleteAll()
        {
            Values.Clear();
            File.Delete(file);
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Write(message?.ToString());
        public static void LogWarning(object message) => Engine.Write(message?.ToString());
    }

    public enum RuntimePlatform { LinuxPlayer, Android }

    public static class Application
    {
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
    }

    public static class Screen
    {
        /// <summary>
        /// The screen is fixed at 1280 by 720, unlike Unity, where the size follows the window or
        /// device.
        /// </summary>
        public static int width => 1280;
        public static int height => 720;
    }

    public static class GUI
    {
        /// <summary>Nothing is drawn: there is no renderer here.</summary>
        public static void DrawTexture(Rect position, Texture image) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The builder that creates each scene's objects, by scene name.</summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static string pending;

        /// <summary>Loads at the end of the current frame, as the engine does.</summary>
        public static void LoadScene(string sceneName) => pending = sceneName;

        internal static void LoadPending()
        {
            if (pending == null) return;
            string name = pending;
            pending = null;
            Engine.Clear();
            Engine.Write("[scene] " + name);
            // A name with no builder throws here, after the old scene has already been cleared,
            // whereas Unity logs an error and loads nothing.
            scenes[name]();
        }
    }
}
