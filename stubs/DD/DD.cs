// Working replacement of the maker's DD framework (not the maker's code), written from the game's
// calls: delayed calls, events, the object pool and audio, resources, strings, UI positions, logs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

namespace DD
{
    /// <summary>Calls an action once after a delay in scaled game time.</summary>
    public sealed class DDDelay : MonoBehaviour
    {
        sealed class Call
        {
            public string key;
            public float left;
            public Action action;
        }

        static DDDelay instance;
        static readonly List<Call> calls = new List<Call>();

        static void Add(string key, float seconds, Action action)
        {
            if (instance == null)
            {
                calls.Clear();
                instance = new GameObject("[DDDelay]").AddComponent<DDDelay>();
            }
            calls.Add(new Call { key = key, left = seconds, action = action });
        }

        public static void DelayCall(float seconds, Action action) => Add(null, seconds, action);
        public static void DelayCall(string key, float seconds, Action action) => Add(key, seconds, action);

        /// <summary>True while a keyed call has not run yet.</summary>
        public static bool DelayContains(string key) => instance != null && calls.Exists(c => c.key == key);

        void Update()
        {
            foreach (var c in calls.ToArray())
            {
                c.left -= Time.deltaTime;
                if (c.left > 0) continue;
                calls.Remove(c);
                try { c.action(); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }
    }

    /// <summary>Listeners by event type; an event reaches every listener of its type at once.</summary>
    public static class DDEvent
    {
        static readonly List<(object owner, Enum type, Action<object> action)> listeners = new List<(object, Enum, Action<object>)>();

        public static void AddListener(object owner, Enum eventType, Action<object> action) => listeners.Add((owner, eventType, action));

        public static void SendEvent(Enum eventType, object value = null)
        {
            listeners.RemoveAll(l => l.owner is UnityEngine.Object o && o == null);
            foreach (var l in listeners.ToArray())
                if (l.type.Equals(eventType)) l.action(value);
        }
    }

    /// <summary>
    /// Pooled instances of Resources prefabs, and the game's sound. Despawned objects wait under the
    /// pool's own holder. With no audio device, each sound or music started prints one line.
    /// </summary>
    public static class DDPool
    {
        const string MusicKey = "DDPool_MusicEnabled", AudioKey = "DDPool_AudioEnabled";
        static readonly Dictionary<string, List<GameObject>> free = new Dictionary<string, List<GameObject>>();
        static readonly Dictionary<GameObject, string> paths = new Dictionary<GameObject, string>();
        static Transform holder;

        public static GameObject Spawn(string path, Transform parent = null)
        {
            if (holder == null)
            {
                free.Clear();
                paths.Clear();
                holder = new GameObject("[DDPool]").transform;
            }
            GameObject go = null;
            if (free.TryGetValue(path, out var list))
            {
                list.RemoveAll(g => g == null);
                if (list.Count > 0)
                {
                    go = list[list.Count - 1];
                    list.RemoveAt(list.Count - 1);
                    go.transform.SetParent(parent, false);
                    go.SetActive(true);
                }
            }
            if (go == null)
            {
                go = UnityEngine.Object.Instantiate(DDResourcesDD.Load<GameObject>(path), parent);
                paths[go] = path;
            }
            return go;
        }

        public static void Despawn(Component c) => Despawn(c.gameObject);

        public static void Despawn(GameObject go)
        {
            if (!paths.TryGetValue(go, out var path) || !go.activeSelf) return;
            go.SetActive(false);
            go.transform.SetParent(holder, false);
            if (!free.TryGetValue(path, out var list)) free[path] = list = new List<GameObject>();
            list.Add(go);
        }

        public static bool GetMusicEnabled() => PlayerPrefs.GetInt(MusicKey, 1) == 1;
        public static void SetMusicEnabled(bool on) { PlayerPrefs.SetInt(MusicKey, on ? 1 : 0); PlayerPrefs.Save(); }
        static bool GetAudioEnabled() => PlayerPrefs.GetInt(AudioKey, 1) == 1;
        public static void SetAudioEnabled(bool on) { PlayerPrefs.SetInt(AudioKey, on ? 1 : 0); PlayerPrefs.Save(); }

        /// <summary>The music that is playing, or null.</summary>
        public static string music { get; private set; }

        public static void PlayAudio(string path)
        {
            if (GetAudioEnabled()) Console.WriteLine("[sound] " + path);
        }

        public static void PlayMusic(string path, bool loop, bool fade)
        {
            if (!GetMusicEnabled()) return;
            music = path;
            Console.WriteLine("[music] " + path);
        }

        public static void StopMusic() => music = null;
    }

    public static class DDResourcesDD
    {
        public static T Load<T>(string path) where T : UnityEngine.Object => Resources.Load<T>(path);
    }

    /// <summary>The language from the system culture (LANG) and the game's string table.</summary>
    public static class DDLang
    {
        static Dictionary<string, string[]> table;

        public static bool IsCN_And_TW()
        {
            string lang = Environment.GetEnvironmentVariable("LANG");
            if (string.IsNullOrEmpty(lang)) lang = CultureInfo.CurrentCulture.Name;
            return lang.StartsWith("zh", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The text for key from lang.txt (key, English, Chinese; tab-separated).</summary>
        public static string GetString(string key)
        {
            if (table == null)
            {
                table = new Dictionary<string, string[]>();
                foreach (var line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "lang.txt")))
                {
                    var cols = line.Split('\t');
                    if (cols.Length == 3) table[cols[0]] = cols;
                }
            }
            return table.TryGetValue(key, out var row) ? row[IsCN_And_TW() ? 2 : 1] : key;
        }
    }

    public static class DDPositionAt
    {
        /// <summary>Canvas-local position of viewport point (x, y) on a 1080 x 1920 canvas.</summary>
        public static Vector3 getPositionAt(float x, float y, bool b) => new Vector3((x - 0.5f) * 1080, (y - 0.5f) * 1920, 0);
    }

    /// <summary>Keeps a UI element at its screen position; the layout is not drawn here.</summary>
    public sealed class DDPosition : MonoBehaviour { }

    public static class DDLog
    {
        public static void Log(params object[] args) => Console.WriteLine(string.Join(" ", args));
        public static void LogError(params object[] args) => Console.WriteLine("Error: " + string.Join(" ", args));
    }
}
