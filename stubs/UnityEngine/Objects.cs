// Stand-in for the Unity engine (not Unity's code): the object model that the game calls, written
// from the game's calls. Objects, components, the transform hierarchy and Instantiate's copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string _name = "";
        [NonSerialized] internal bool destroyed;

        public virtual string name { get => _name; set => _name = value; }

        static bool Dead(Object o) => o is null || o.destroyed;

        public static bool operator ==(Object a, Object b)
        {
            if (Dead(a) || Dead(b)) return Dead(a) && Dead(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Dead(o);
        /// <summary>
        /// Compares identity only; Unity's Equals goes through the same test as ==, so there a
        /// destroyed object also equals null.
        /// </summary>
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        /// <summary>
        /// Gives the bare name; Unity's ToString adds the type in parentheses, as "Cube
        /// (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString() => name;

        public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null);

        /// <summary>
        /// Copies the whole hierarchy of original; the copy keeps original's local position under
        /// parent, is named "(Clone)", and gets Awake at once when it is active.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            // Only a GameObject or a Component can be copied here; any other Object, such as a
            // Material, fails this cast, while Unity's Instantiate copies it.
            GameObject source = original is Component c ? c.gameObject : (GameObject)(Object)original;
            var map = new Dictionary<Object, Object>();
            GameObject copy = Cloner.CopyObjects(source, map);
            copy.name = source.name + "(Clone)";
            Cloner.CopyFields(map);
            var tr = copy.transform;
            tr.localPosition = source.transform.localPosition;
            tr.localRotation = source.transform.localRotation;
            tr.localScale = source.transform.localScale;
            if (parent != null) tr.SetParent(parent, false);
            PlayerLoop.AwakeTree(copy);
            return (T)map[original];
        }

        /// <summary>Every active component of type T (the host's and tests' look-up).</summary>
        public static T[] FindObjectsOfType<T>() where T : Component
        {
            var found = new List<T>();
            foreach (var go in PlayerLoop.objects)
                if (!go.destroyed && go.activeInHierarchy)
                    foreach (var c in go.components)
                        if (c is T t && !c.destroyed) found.Add(t);
            return found.ToArray();
        }

        /// <summary>Destroys the object at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            if (obj) PlayerLoop.QueueDestroy(obj);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            Add(new Transform());
            PlayerLoop.objects.Add(this);
        }

        public Transform transform { get; internal set; }
        public GameObject gameObject => this;
        public int layer { get; set; }
        public string tag { get; set; } = "Untagged";
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public bool CompareTag(string t) => tag == t;

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            if (value) PlayerLoop.AwakeTree(this);
        }

        internal T Add<T>(T c) where T : Component
        {
            c.gameObject = this;
            if (c is Transform t)
            {
                if (transform != null)
                {
                    // A RectTransform takes the plain Transform's place, as in the engine.
                    t.CopyPlace(transform);
                    components.Remove(transform);
                    transform.destroyed = true;
                }
                transform = t;
                components.Insert(0, t);
            }
            else components.Add(c);
            Cloner.FillNullLists(c);
            PlayerLoop.Register(c);
            return c;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = Add(new T());
            if (activeInHierarchy) PlayerLoop.Awake(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (var c in components)
                if (c is T t && !c.destroyed) return t;
            return default;
        }

        public T GetComponentInChildren<T>()
        {
            var all = GetComponentsInChildren<T>();
            return all.Length > 0 ? all[0] : default;
        }

        /// <summary>Leaves out inactive objects, as the engine does.</summary>
        public T[] GetComponentsInChildren<T>()
        {
            var list = new List<T>();
            if (activeInHierarchy) Collect(transform, list);
            return list.ToArray();
        }

        static void Collect<T>(Transform t, List<T> list)
        {
            foreach (var c in t.gameObject.components)
                if (c is T x && !c.destroyed) list.Add(x);
            foreach (var child in t.children)
                if (child.gameObject.activeSelf) Collect(child, list);
        }
    }

    public class Component : Object
    {
        [NonSerialized] GameObject _gameObject;

        public GameObject gameObject { get => _gameObject; internal set => _gameObject = value; }
        public Transform transform => _gameObject.transform;
        public override string name { get => _gameObject.name; set => _gameObject.name = value; }
        public string tag { get => _gameObject.tag; set => _gameObject.tag = value; }

        public bool CompareTag(string t) => _gameObject.CompareTag(t);
        public T GetComponent<T>() => _gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => _gameObject.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => _gameObject.GetComponentsInChildren<T>();
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        /// <summary>
        /// The setter only stores the flag; in Unity a change of enabled also calls OnEnable or
        /// OnDisable on the script.
        /// </summary>
        public bool enabled { get => _enabled; set => _enabled = value; }
    }

    public class YieldInstruction { }

    public abstract class CustomYieldInstruction : YieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal object waitFor;
        internal bool done;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, started;
        [NonSerialized] internal Action awake, start, update, fixedUpdate;
        [NonSerialized] internal Action<Collider> triggerEnter;

        public Coroutine StartCoroutine(IEnumerator routine) => PlayerLoop.StartCoroutine(this, routine);

        public void StopCoroutine(Coroutine c)
        {
            if (c != null) c.done = true;
        }

        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component, IEnumerable
    {
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 _localPosition;
        Quaternion _localRotation = Quaternion.identity;
        Vector3 _localScale = Vector3.one;

        static int version;
        int cachedVersion = -1;
        Vector3 cPos, cScale;
        Quaternion cRot;

        internal void CopyPlace(Transform old)
        {
            _parent = old._parent;
            if (_parent != null) _parent.children[_parent.children.IndexOf(old)] = this;
            children.AddRange(old.children);
            foreach (var c in children) c._parent = this;
            _localPosition = old._localPosition;
            _localRotation = old._localRotation;
            _localScale = old._localScale;
            version++;
        }

        void Refresh()
        {
            if (cachedVersion == version) return;
            if (_parent == null)
            {
                cPos = _localPosition; cRot = _localRotation; cScale = _localScale;
            }
            else
            {
                cRot = _parent.rotation * _localRotation;
                cScale = Vector3.Scale(_parent.lossyScale, _localScale);
                cPos = _parent.TransformPoint(_localPosition);
            }
            cachedVersion = version;
        }

        public Vector3 localPosition { get => _localPosition; set { _localPosition = value; version++; } }
        public Quaternion localRotation { get => _localRotation; set { _localRotation = value; version++; } }
        public Vector3 localScale { get => _localScale; set { _localScale = value; version++; } }
        public Vector3 lossyScale { get { Refresh(); return cScale; } }

        public Vector3 position
        {
            get { Refresh(); return cPos; }
            set => localPosition = _parent == null ? value : _parent.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get { Refresh(); return cRot; }
            set => localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
        }

        public Vector3 forward => rotation * Vector3.forward;

        public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 v = Quaternion.Inverse(rotation) * (p - position);
            Vector3 s = lossyScale;
            return new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
        }

        static float Div(float a, float b) => b == 0 ? 0 : a / b;

        /// <summary>Setting the parent keeps the world position, rotation and scale.</summary>
        public Transform parent { get => _parent; set => SetParent(value, true); }

        public void SetParent(Transform p) => SetParent(p, true);

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            bool wasActive = gameObject.activeInHierarchy;
            _parent?.children.Remove(this);
            _parent = p;
            p?.children.Add(this);
            version++;
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            if (!wasActive && gameObject.activeInHierarchy) PlayerLoop.AwakeTree(gameObject);
        }

        /// <summary>The child with that name ("a/b" walks down), or null.</summary>
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (var part in path.Split('/'))
            {
                t = t.children.Find(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }

        /// <summary>Turns by angle degrees about axis in local space.</summary>
        public void Rotate(Vector3 axis, float angle) => localRotation = localRotation * Quaternion.AngleAxis(angle, axis);

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(Vector3 translation) => position = position + rotation * translation;

        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
    }

    public sealed class RectTransform : Transform
    {
        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);

        /// <summary>Kept as the local position, the anchors being a layout that nothing draws.</summary>
        public Vector2 anchoredPosition
        {
            get => localPosition;
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
    }

    /// <summary>
    /// Instantiate's copy: fresh components given the original's serialized fields, references into
    /// the copied hierarchy pointed at the copies, lists and arrays copied.
    /// </summary>
    static class Cloner
    {
        internal static GameObject CopyObjects(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name);
            copy.layer = source.layer;
            copy.tag = source.tag;
            map[source] = copy;
            if (!source.activeSelf) copy.SetActive(false);
            foreach (var c in source.components)
            {
                if (c.destroyed) continue;
                Component n;
                if (c is Transform)
                {
                    if (c is RectTransform) copy.Add(new RectTransform());
                    n = copy.transform;
                }
                else n = copy.Add((Component)Activator.CreateInstance(c.GetType(), true));
                map[c] = n;
            }
            foreach (var child in source.transform.children)
            {
                var cc = CopyObjects(child.gameObject, map);
                var t = cc.transform;
                t.SetParent(copy.transform, false);
                t.localPosition = child.localPosition;
                t.localRotation = child.localRotation;
                t.localScale = child.localScale;
            }
            return copy;
        }

        internal static void CopyFields(Dictionary<Object, Object> map)
        {
            foreach (var pair in map)
            {
                if (pair.Key is GameObject || pair.Key is Transform) continue;
                foreach (var f in Serialized(pair.Key.GetType()))
                    f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
            }
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var n) ? n : o;
                case Array a:
                    var arr = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) arr.SetValue(Remap(a.GetValue(i), map), i);
                    return arr;
                case IList l when v.GetType().IsGenericType:
                    var list = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var e in l) list.Add(Remap(e, map));
                    return list;
                // Any other value, including an instance of one of the game's serializable classes
                // or a field the engine would not serialize, is handed over as the same reference,
                // so original and copy share it; Unity copies serializable class values inline,
                // giving the copy its own instance.
                default: return v;
            }
        }

        static readonly Dictionary<Type, List<FieldInfo>> cache = new Dictionary<Type, List<FieldInfo>>();

        /// <summary>
        /// The game's public or [SerializeField] fields (not static); for the engine's own parts,
        /// every field below Component that is not [NonSerialized].
        /// </summary>
        static List<FieldInfo> Serialized(Type type)
        {
            if (cache.TryGetValue(type, out var list)) return list;
            list = new List<FieldInfo>();
            var engine = typeof(Object).Assembly;
            for (var t = type; t != typeof(Component) && t != typeof(Object); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if ((f.Attributes & FieldAttributes.NotSerialized) != 0 || f.IsInitOnly) continue;
                    bool own = t.Assembly == engine;
                    if (own || f.IsPublic || f.IsDefined(typeof(SerializeField), true)) list.Add(f);
                }
            }
            cache[type] = list;
            return list;
        }

        /// <summary>The engine's serializer never leaves a serialized list or array null.</summary>
        internal static void FillNullLists(Component c)
        {
            if (c.GetType().Assembly == typeof(Object).Assembly) return;
            foreach (var f in Serialized(c.GetType()))
            {
                if (f.GetValue(c) != null) continue;
                if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>))
                    f.SetValue(c, Activator.CreateInstance(f.FieldType));
            }
        }
    }
}
