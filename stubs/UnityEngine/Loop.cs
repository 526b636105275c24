// Stand-in for the Unity engine (not Unity's code): the player loop that the host runs one frame at
// a time, with Time, Input, Application, Screen, Debug, PlayerPrefs and Resources.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// The host's handle on the engine: Frame runs one frame (Start, FixedUpdate every 0.02 s of
    /// scaled time, physics triggers, Update, coroutines, then the frame's Destroy calls).
    /// </summary>
    public static class PlayerLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static float fixedAccumulator;

        internal static void Register(Component c)
        {
            if (c is Collider col) Physics.colliders.Add(col);
            if (c is not MonoBehaviour b) return;
            var m = Magic.For(b.GetType());
            b.awake = Bind<Action>(m.awake, b);
            b.start = Bind<Action>(m.start, b);
            b.update = Bind<Action>(m.update, b);
            b.fixedUpdate = Bind<Action>(m.fixedUpdate, b);
            b.triggerEnter = Bind<Action<Collider>>(m.triggerEnter, b);
            behaviours.Add(b);
        }

        static T Bind<T>(MethodInfo mi, object target) where T : Delegate =>
            mi == null ? null : (T)mi.CreateDelegate(typeof(T), target);

        internal static void Awake(Component c)
        {
            if (c is MonoBehaviour b && !b.awoken && !b.destroyed)
            {
                b.awoken = true;
                Call(b.awake);
            }
        }

        /// <summary>Awake for every behaviour under go that is active and not yet awake.</summary>
        internal static void AwakeTree(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (var c in go.components.ToArray()) Awake(c);
            foreach (var child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) AwakeTree(child.gameObject);
        }

        internal static void Call(Action a)
        {
            if (a == null) return;
            try { a(); }
            catch (Exception e) { Debug.LogException(e); }
        }

        internal static void QueueDestroy(Object o) => destroyQueue.Add(o);

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { routine = routine, owner = owner };
            Advance(c);
            if (!c.done) coroutines.Add(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            try
            {
                if (c.routine.MoveNext()) c.waitFor = c.routine.Current;
                else c.done = true;
            }
            catch (Exception e)
            {
                c.done = true;
                Debug.LogException(e);
            }
        }

        static bool Live(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

        static void Starts()
        {
            foreach (var b in behaviours.ToArray())
                if (!b.started && b.awoken && Live(b))
                {
                    b.started = true;
                    Call(b.start);
                }
        }

        /// <summary>Runs one frame of deltaTime unscaled seconds.</summary>
        public static void Frame(float deltaTime = 1f / 60f)
        {
            Time.frameCount++;
            Time.unscaledDeltaTime = deltaTime;
            Time.deltaTime = deltaTime * Time.timeScale;

            Starts();
            fixedAccumulator += Time.deltaTime;
            // Unity caps a frame's time at Time.maximumDeltaTime, a third of a second by default,
            // but every accumulated step runs here: Frame(1) at timeScale 1 runs about 50 fixed
            // steps, where Unity would run far fewer.
            while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6f)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Time.inFixedStep = true;
                foreach (var b in behaviours.ToArray())
                    if (b.fixedUpdate != null && b.started && Live(b)) Call(b.fixedUpdate);
                Physics.TriggerStep();
                Time.inFixedStep = false;
            }
            Starts();
            foreach (var b in behaviours.ToArray())
                if (b.update != null && b.started && Live(b)) Call(b.update);

            foreach (var c in coroutines.ToArray())
            {
                if (c.done) continue;
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; continue; }
                if (c.waitFor is CustomYieldInstruction y && y.keepWaiting) continue;
                Advance(c);
            }
            coroutines.RemoveAll(c => c.done);
            DestroyQueued();
        }

        static void DestroyQueued()
        {
            var queue = destroyQueue.ToArray();
            destroyQueue.Clear();
            foreach (var o in queue)
            {
                if (o.destroyed) continue;
                if (o is GameObject go)
                {
                    go.transform.parent?.children.Remove(go.transform);
                    Kill(go);
                }
                else if (o is Component c)
                {
                    c.gameObject.components.Remove(c);
                    c.destroyed = true;
                }
                else o.destroyed = true;
            }
            behaviours.RemoveAll(b => b.destroyed);
            objects.RemoveAll(g => g.destroyed);
            Physics.colliders.RemoveAll(c => c.destroyed);
        }

        static void Kill(GameObject go)
        {
            go.destroyed = true;
            foreach (var c in go.components) c.destroyed = true;
            foreach (var child in go.transform.children) Kill(child.gameObject);
        }


        /// <summary>Destroys every object at once and sets time, input and the loop back to the start.</summary>
        public static void Reset()
        {
            foreach (var g in objects.ToArray()) Kill(g);
            objects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            destroyQueue.Clear();
            Physics.colliders.Clear();
            Physics.Clear();
            fixedAccumulator = 0;
            Time.timeScale = 1;
            Time.deltaTime = Time.unscaledDeltaTime = 0;
            Time.frameCount = 0;
            Input.Clear();
            Resources.Clear();
        }

        sealed class Magic
        {
            /// <summary>
            /// Only these five messages are looked up. Unity's other messages, such as OnEnable,
            /// LateUpdate, OnDestroy and OnTriggerExit, are never called in this stub.
            /// </summary>
            internal MethodInfo awake, start, update, fixedUpdate, triggerEnter;
            static readonly Dictionary<Type, Magic> cache = new Dictionary<Type, Magic>();

            internal static Magic For(Type t)
            {
                if (cache.TryGetValue(t, out var m)) return m;
                m = new Magic
                {
                    awake = Find(t, "Awake"),
                    start = Find(t, "Start"),
                    update = Find(t, "Update"),
                    fixedUpdate = Find(t, "FixedUpdate"),
                    triggerEnter = Find(t, "OnTriggerEnter", typeof(Collider)),
                };
                cache[t] = m;
                return m;
            }

            static MethodInfo Find(Type t, string name, params Type[] args)
            {
                for (; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    var mi = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, args, null);
                    // A message must return void here, so an IEnumerator Start, which Unity runs
                    // as a coroutine, is never called.
                    if (mi != null && mi.ReturnType == typeof(void)) return mi;
                }
                return null;
            }
        }
    }

    public static class Time
    {
        static float _deltaTime;
        internal static bool inFixedStep;

        /// <summary>Scaled seconds of this frame; fixedDeltaTime inside FixedUpdate.</summary>
        public static float deltaTime { get => inFixedStep ? fixedDeltaTime * timeScale : _deltaTime; internal set => _deltaTime = value; }
        public static float unscaledDeltaTime { get; internal set; }
        /// <summary>
        /// This is fixed at 0.02 s, Unity's default, and is read-only here, while Unity lets it be
        /// set.
        /// </summary>
        public static float fixedDeltaTime => 0.02f;
        public static float timeScale { get; set; } = 1;
        public static int frameCount { get; internal set; }
    }

    public static class Input
    {
        static int downFrame = -1;

        public static bool GetMouseButtonDown(int button) => button == 0 && downFrame == Time.frameCount;

        /// <summary>The host's tap: the mouse button goes down in the next frame.</summary>
        public static void PressMouse() => downFrame = Time.frameCount + 1;

        internal static void Clear() => downFrame = -1;
    }

    public static class Application
    {
        public static bool isPlaying => true;
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 1080 by 1920, whatever the host shows; Unity gives the real window
        /// or screen size.
        /// </summary>
        public static int width => 1080;
        public static int height => 1920;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
        public static void LogException(Exception e) => Console.WriteLine("Exception: " + e);
        /// <summary>
        /// This draws nothing, while Unity draws the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    /// <summary>Saved values, kept in a JSON file in folder; Save writes it, a later run reads it.</summary>
    public static class PlayerPrefs
    {
        static string _folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TowerGame");
        static Dictionary<string, JsonElement> values;

        public static string folder
        {
            get => _folder;
            set { _folder = value; values = null; }
        }

        static string FilePath => Path.Combine(_folder, "playerprefs.json");

        static Dictionary<string, JsonElement> Values
        {
            get
            {
                if (values == null)
                    values = File.Exists(FilePath)
                        ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, JsonElement>();
                return values;
            }
        }

        static void Set(string key, object v) => Values[key] = JsonSerializer.SerializeToElement(v);

        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static int GetInt(string key, int defaultValue = 0) =>
            Values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.Number ? (int)v.GetDouble() : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) =>
            Values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.Number ? (float)v.GetDouble() : defaultValue;
        public static string GetString(string key, string defaultValue = "") =>
            Values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue;
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);

        /// <summary>
        /// Values reach the file only through Save. Unity also writes its prefs when the
        /// application quits, which nothing in this stub does.
        /// </summary>
        public static void Save()
        {
            Directory.CreateDirectory(_folder);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }
    }

    /// <summary>Assets by path, registered by the host in place of the project's Resources folders.</summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static void Add(string path, Object asset) => assets[path] = asset;

        public static T Load<T>(string path) where T : Object
        {
            if (!assets.TryGetValue(path, out var a)) return null;
            if (a is T t) return t;
            return a is GameObject go ? go.GetComponent<T>() : null;
        }

        internal static void Clear() => assets.Clear();
    }
}
