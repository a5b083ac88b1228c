// Stand-in for the Unity player and its static services (Time, Application, PlayerPrefs, AudioListener, Debug).
// Engine is not Unity's: it is what examples/Play calls where Unity would load scenes and run frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float step = 1 / 60f;

        /// <summary>
        /// What each scene holds, built in code by the start in place of Unity's scene files.
        /// </summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
        internal static readonly HashSet<GameObject> destroying = new HashSet<GameObject>();
        internal static string loading;
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        /// <summary>
        /// Empties the player, as at a fresh start: no objects, no saved preferences, time running.
        /// </summary>
        public static void Reset()
        {
            objects.Clear();
            coroutines.Clear();
            destroying.Clear();
            touching.Clear();
            PlayerPrefs.prefs.Clear();
            loading = null;
            Time.timeScale = 1;
            AudioListener.volume = 1;
            Application.isPlaying = true;
        }

        /// <summary>
        /// Takes an object and its children out of the scene, to be copied with Instantiate, as a prefab is.
        /// </summary>
        public static GameObject Prefab(GameObject go)
        {
            objects.Remove(go);
            foreach (var child in go.transform.children)
                Prefab(child.gameObject);
            return go;
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / step); i > 0; i--)
                Frame();
        }

        static void Frame()
        {
            // deltaTime is a fixed 1/60 s times timeScale, whereas Unity measures the real time of
            // each frame.
            Time.deltaTime = step * Time.timeScale;
            var behaviours = Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.enabled).ToList();
            foreach (var b in behaviours.Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (var b in behaviours)
                Call(b, "Update");
            foreach (var c in coroutines.ToList())
            {
                bool waiting = c.routine.Current is WaitForSeconds w && (w.seconds -= Time.deltaTime) > 0;
                if (!c.owner || !c.owner.gameObject.activeInHierarchy || !waiting && !c.routine.MoveNext())
                    coroutines.Remove(c);
            }
            // Any two overlapping colliders get trigger messages, and these come after Update and
            // the coroutines. Unity sends them only when one of the pair has a Rigidbody, and does
            // so in the physics step before Update.
            var colliders = Object.FindObjectsOfType<Collider>();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    var (a, b) = (colliders[i], colliders[j]);
                    if (!a.Overlaps(b))
                        continue;
                    now.Add((a, b));
                    if (!touching.Contains((a, b)))
                    {
                        Send(a, b);
                        Send(b, a);
                    }
                }
            touching = now;
            foreach (var go in destroying)
                Kill(go);
            destroying.Clear();
            if (loading == null)
                return;
            foreach (var go in objects.Where(o => o.transform.parent == null && !o.kept).ToList())
                Kill(go);
            Application.loadedLevelName = loading;
            loading = null;
            scenes[Application.loadedLevelName]();
        }

        static void Send(Collider to, Collider other)
        {
            foreach (var b in to.gameObject.components.OfType<MonoBehaviour>().ToList())
                Call(b, "OnTriggerEnter", other);
        }

        static void Call(MonoBehaviour b, string message, params object[] args) =>
            b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, args);

        internal static void Awake(Component c)
        {
            if (c is MonoBehaviour b && b.gameObject.activeInHierarchy)
                Call(b, "Awake");
        }

        static void Kill(GameObject go)
        {
            go.destroyed = true;
            foreach (var c in go.components)
                c.destroyed = true;
            foreach (var child in go.transform.children.ToList())
                Kill(child.gameObject);
            go.transform.parent?.children.Remove(go.transform);
            objects.Remove(go);
        }

        /// <summary>
        /// Copies an object with its children and components; references to parts of the original point at the copy's.
        /// </summary>
        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
        {
            // Every instance field is copied, private or not, whereas Unity's Instantiate copies
            // only serialized fields.
            var map = new Dictionary<Object, Object>();
            var copy = Copy(original, null, map);
            foreach (var (from, to) in map)
                if (to is Component && !(to is Transform))
                    for (var type = to.GetType(); type != typeof(Component); type = type.BaseType)
                        foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        {
                            var value = field.GetValue(from);
                            field.SetValue(to, value is Object o && map.TryGetValue(o, out var part) ? part : value);
                        }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var b in map.Values.OfType<MonoBehaviour>())
            {
                b.started = false;
                Awake(b);
            }
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            // The copy keeps the original's name, whereas Unity appends "(Clone)", so in Unity a
            // lookup of copies by the bare name would not find them.
            var go = new GameObject(original.name) { tag = original.tag };
            go.SetActive(original.activeSelf);
            go.transform.parentTransform = parent;
            parent?.children.Add(go.transform);
            go.transform.localPosition = original.transform.localPosition;
            go.transform.localRotation = original.transform.localRotation;
            map[original] = go;
            map[original.transform] = go.transform;
            foreach (var c in original.components.Skip(1))
            {
                var part = (Component)Activator.CreateInstance(c.GetType());
                part.gameObject = go;
                go.components.Add(part);
                map[c] = part;
            }
            foreach (var child in original.transform.children)
                Copy(child.gameObject, go.transform, map);
            return go;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }
        public static bool isPlaying { get; internal set; } = true;

        // Takes effect at the end of the frame.
        public static void LoadLevel(string name) => Engine.loading = name;

        /// <summary>
        /// Only prints the link; Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

        public static void Quit()
        {
            Debug.Log("Quit");
            isPlaying = false;
        }
    }

    /// <summary>
    /// Kept in memory for the run; a key never set reads 0.
    /// </summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key) => prefs.GetValueOrDefault(key) is int value ? value : 0;
        public static float GetFloat(string key) => prefs.GetValueOrDefault(key) is float value ? value : 0;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static void SetFloat(string key, float value) => prefs[key] = value;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}
