// Stand-in for the Unity engine (UnityEngine): only the members the scripts call, plus Engine, the
// frame loop that the host drives. Nothing is laid out or drawn; texts, sprites and rects are values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum SystemLanguage { Unknown, French, Vietnamese }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Rect { public float width, height; }

    public class Sprite { public string name; }

    public class AudioClip { public string name; }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time { public static float deltaTime; }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public class GameObject
    {
        public string name;
        public bool activeSelf = true;
        public Transform transform;
        public List<Component> components = new List<Component>();

        public GameObject(string name, params Component[] parts)
        {
            this.name = name;
            components.AddRange(parts);
            transform = parts.OfType<Transform>().FirstOrDefault() ?? new Transform();
            if (!components.Contains(transform)) components.Add(transform);
            foreach (var part in components) part.gameObject = this;
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value) Engine.Awake(this);
            else Engine.routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
        }
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        internal Component Copy()
        {
            var copy = (Component)MemberwiseClone();
            if (copy is Transform t) { t.parent = null; t.children = new List<Transform>(); }
            return copy;
        }
    }

    public class Transform : Component
    {
        internal Transform parent;
        internal List<Transform> children = new List<Transform>();

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            if (parent != null) parent.children.Remove(this); else Engine.roots.Remove(gameObject);
            parent = newParent;
            if (parent != null) parent.children.Add(this); else Engine.roots.Add(gameObject);
        }
    }

    public class RectTransform : Transform { public Rect rect; }

    public class Behaviour : Component { public bool enabled = true; }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public void Play() => Console.WriteLine("AudioSource plays " + clip?.name);
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine) => Engine.Step(new Engine.Routine { owner = this, steps = routine });

        public static void print(object message) => Console.WriteLine(message);

        public static T FindObjectOfType<T>() => Engine.Objects().Where(o => o.activeInHierarchy)
            .Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);

        public static GameObject Instantiate(GameObject original) => Engine.Instantiate(original);
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> prefs;
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
        static Dictionary<string, string> Prefs => prefs ??= File.Exists(FilePath)
            ? File.ReadAllLines(FilePath).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        internal static void Reload() => prefs = null;
        public static bool HasKey(string key) => Prefs.ContainsKey(key);
        public static string GetString(string key) => Prefs.GetValueOrDefault(key, "");
        public static void SetString(string key, string value) => Prefs[key] = value;
        public static int GetInt(string key) => int.TryParse(GetString(key), out int value) ? value : 0;
        public static void SetInt(string key, int value) => SetString(key, value.ToString());
        /// <summary>
        /// Values reach the file only through Save here. Unity also writes PlayerPrefs to disk when
        /// the application quits.
        /// </summary>
        public static void Save() => File.WriteAllLines(FilePath, Prefs.Select(p => p.Key + "\t" + p.Value));
    }

    public static class Application
    {
        static string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "QuizGame");

        public static string persistentDataPath
        {
            // This path can be set here, unlike Unity's read-only persistentDataPath. Every read
            // also creates the folder.
            get => Directory.CreateDirectory(dataPath).FullName;
            set => dataPath = value;
        }

        /// <summary>
        /// A path relative to the working directory, where Unity gives an absolute path.
        /// </summary>
        public static string streamingAssetsPath => "Assets/StreamingAssets";

        /// <summary>
        /// Only three values exist in this stub. An English culture gives Unknown here, while Unity
        /// would report English.
        /// </summary>
        public static SystemLanguage systemLanguage => CultureInfo.CurrentUICulture.TwoLetterISOLanguageName switch
        {
            "vi" => SystemLanguage.Vietnamese,
            "fr" => SystemLanguage.French,
            _ => SystemLanguage.Unknown,
        };

        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

        public static void Quit() => Engine.Running = false;
    }

    public class WWW
    {
        public bool isDone = true;
        public byte[] bytes;
        /// <summary>
        /// Loading finishes at once and reads a local file path only. A missing file gives an empty
        /// array rather than an error.
        /// </summary>
        public WWW(string url) { bytes = File.Exists(url) ? File.ReadAllBytes(url) : new byte[0]; }
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Sprite, new() =>
            File.Exists("Assets/Resources/" + path + ".png") ? new T { name = Path.GetFileName(path) } : null;
    }

    /// <summary>
    /// The host's side of the engine: the scene's objects, the clock and the frame loop.
    /// </summary>
    public static class Engine
    {
        internal class Routine { public MonoBehaviour owner; public IEnumerator steps; public double until; }

        public const double FrameSeconds = 1 / 30.0;
        /// <summary>Builds the scene of that name and returns its root objects.</summary>
        public static Func<string, GameObject[]> BuildScene;
        public static bool Running;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(float from, float to, float seconds, double start, Action<float> set)> tweens = new();
        static readonly HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>(), started = new HashSet<MonoBehaviour>();
        static double now;

        /// <summary>Starts the game as a new process would: saved prefs are read again, then the first scene and frame.</summary>
        public static void Launch(string scene)
        {
            PlayerPrefs.Reload();
            Running = true;
            now = 0;
            LoadScene(scene);
            Frame();
        }

        public static void LoadScene(string name)
        {
            foreach (var mb in awoken.ToList()) Call(mb, "OnDestroy");
            roots.Clear(); routines.Clear(); tweens.Clear(); awoken.Clear(); started.Clear();
            var built = BuildScene(name);
            roots.AddRange(built);
            foreach (var root in built) Awake(root);
        }

        public static IEnumerable<GameObject> Objects() => roots.ToList().SelectMany(Tree);

        static IEnumerable<GameObject> Tree(GameObject o) =>
            new[] { o }.Concat(o.transform.children.ToList().SelectMany(c => Tree(c.gameObject)));

        public static void Wait(float seconds)
        {
            for (int i = Math.Max(1, (int)Math.Round(seconds / FrameSeconds)); i > 0; i--) Frame();
        }

        public static void Frame()
        {
            // Every frame lasts exactly 1/30 s here, while Unity's deltaTime varies from frame to
            // frame.
            Time.deltaTime = (float)FrameSeconds;
            now += FrameSeconds;
            foreach (var mb in Objects().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
            {
                if (!mb.enabled || !mb.gameObject.activeInHierarchy) continue;
                if (started.Add(mb)) Call(mb, "Start");
                Call(mb, "Update");
            }
            foreach (var r in routines.ToList())
                if (routines.Contains(r) && now >= r.until) Step(r);
            foreach (var t in tweens.ToList())
            {
                double k = Math.Min(1, (now - t.start) / t.seconds);
                Catch(() => t.set(k >= 1 ? t.to : t.from + (t.to - t.from) * (float)k));
                if (k >= 1) tweens.Remove(t);
            }
        }

        internal static void Tween(float from, float to, float seconds, Action<float> set) => tweens.Add((from, to, seconds, now, set));

        internal static void Step(Routine r)
        {
            bool more = false;
            Catch(() => more = r.steps.MoveNext());
            routines.Remove(r);
            if (!more) return;
            r.until = now + ((r.steps.Current as WaitForSeconds)?.seconds ?? 0);
            routines.Add(r);
        }

        internal static void Awake(GameObject o)
        {
            var top = o;
            while (top.transform.parent != null) top = top.transform.parent.gameObject;
            if (!roots.Contains(top)) return;
            foreach (var x in Tree(o).Where(x => x.activeInHierarchy))
                foreach (var mb in x.components.OfType<MonoBehaviour>())
                    if (awoken.Add(mb)) Call(mb, "Awake");
        }

        internal static GameObject Instantiate(GameObject original)
        {
            var copies = new Dictionary<object, object>();
            var clone = Clone(original, copies);
            foreach (var c in copies.Values.OfType<Component>())
                for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is object v && copies.TryGetValue(v, out var own)) f.SetValue(c, own);
            roots.Add(clone);
            Awake(clone);
            return clone;
        }

        static GameObject Clone(GameObject o, Dictionary<object, object> copies)
        {
            var parts = o.components.Select(c => (Component)(copies[c] = c.Copy())).ToArray();
            var clone = new GameObject(o.name, parts) { activeSelf = o.activeSelf };
            copies[o] = clone;
            foreach (var child in o.transform.children) Clone(child.gameObject, copies).transform.SetParent(clone.transform, false);
            return clone;
        }

        static void Call(object target, string method)
        {
            var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            if (m != null) Catch(() => m.Invoke(target, null));
        }

        /// <summary>Runs a piece of script; an exception is printed, as Unity's console would, and the game goes on.</summary>
        public static void Catch(Action script)
        {
            try { script(); }
            catch (Exception e)
            {
                var x = e is TargetInvocationException t ? t.InnerException : e;
                Console.WriteLine(x.GetType().Name + ": " + x.Message);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text = ""; }
    public class Image : Component { public Sprite sprite; }
    public class Button : Component { }
    /// <summary>
    /// This stub's Slider has no range and keeps any value, such as 60. Unity's Slider clamps its
    /// value to its minValue and maxValue.
    /// </summary>
    public class Slider : Component { public float value; }
    public class GridLayoutGroup : Component { public UnityEngine.Vector2 cellSize; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The scene is replaced immediately, inside the call. Unity finishes a LoadScene only on
        /// the next frame.
        /// </summary>
        public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName);
    }
}
