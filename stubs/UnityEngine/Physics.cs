// Stand-in for the Unity engine (not Unity's code): box colliders, Physics.Raycast and trigger
// entry, written from the game's calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        bool _enabled = true;
        public bool enabled { get => _enabled; set => _enabled = value; }
        public bool isTrigger;

        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
    }

    public sealed class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        /// <summary>The world box around the collider, after the transform's rotation and scale.</summary>
        public override Bounds bounds
        {
            get
            {
                Quaternion r = transform.rotation;
                Vector3 h = Vector3.Scale(transform.lossyScale, size) * 0.5f;
                Vector3 ax = r * new Vector3(h.x, 0, 0), ay = r * new Vector3(0, h.y, 0), az = r * new Vector3(0, 0, h.z);
                Vector3 e = new Vector3(
                    Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x),
                    Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y),
                    Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
                return new Bounds(transform.TransformPoint(center), e * 2);
            }
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
        public Transform transform => collider != null ? collider.transform : null;
    }

    public static class Physics
    {
        internal static readonly List<Collider> colliders = new List<Collider>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static bool Live(Collider c) => !c.destroyed && c.enabled && c.gameObject.activeInHierarchy;

        /// <summary>
        /// The nearest collider on a layer in layerMask that the ray enters within maxDistance. A ray
        /// that starts inside a box does not hit it.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            float best = float.MaxValue;
            foreach (var c in colliders)
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0 || !Live(c)) continue;
                // The test uses the world axis-aligned box around the collider, so a rotated box
                // can be hit in its empty corners; Unity tests the rotated box itself.
                Bounds b = c.bounds;
                if (Enter(ray, b.min, b.max, out float t) && t <= maxDistance && t < best)
                {
                    best = t;
                    hitInfo = new RaycastHit { collider = c, distance = t, point = ray.origin + ray.direction * t };
                }
            }
            return hitInfo.collider != null;
        }

        static bool Enter(Ray ray, Vector3 min, Vector3 max, out float tEnter)
        {
            float tMin = float.NegativeInfinity, tMax = float.PositiveInfinity;
            tEnter = 0;
            for (int i = 0; i < 3; i++)
            {
                float o = i == 0 ? ray.origin.x : i == 1 ? ray.origin.y : ray.origin.z;
                float d = i == 0 ? ray.direction.x : i == 1 ? ray.direction.y : ray.direction.z;
                float lo = i == 0 ? min.x : i == 1 ? min.y : min.z;
                float hi = i == 0 ? max.x : i == 1 ? max.y : max.z;
                if (Math.Abs(d) < 1e-9f)
                {
                    if (o < lo || o > hi) return false;
                    continue;
                }
                float t1 = (lo - o) / d, t2 = (hi - o) / d;
                if (t1 > t2) (t1, t2) = (t2, t1);
                tMin = Math.Max(tMin, t1);
                tMax = Math.Min(tMax, t2);
            }
            if (tMin > tMax || tMin < 0) return false;
            tEnter = tMin;
            return true;
        }

        /// <summary>After a fixed step: a trigger that newly overlaps a collider tells both objects.</summary>
        internal static void TriggerStep()
        {
            var live = colliders.FindAll(Live);
            var boxes = live.ConvertAll(c => c.bounds);
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < live.Count; i++)
            {
                if (!live[i].isTrigger) continue;
                for (int j = 0; j < live.Count; j++)
                {
                    if (i == j || (live[j].isTrigger && j < i) || live[i].gameObject == live[j].gameObject) continue;
                    if (!Overlap(boxes[i], boxes[j])) continue;
                    var pair = (live[i], live[j]);
                    now.Add(pair);
                    if (touching.Contains(pair)) continue;
                    // Any live trigger that overlaps a collider on another object fires here, with
                    // no Rigidbody needed, unlike Unity, which needs a Rigidbody on one of the
                    // two. Only the colliders' own objects are told, where Unity also tells the
                    // Rigidbody's object. There is no exit or stay call.
                    Send(live[i].gameObject, live[j]);
                    Send(live[j].gameObject, live[i]);
                }
            }
            touching = now;
        }

        static bool Overlap(Bounds a, Bounds b) =>
            a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y && a.min.z < b.max.z && b.min.z < a.max.z;

        static void Send(GameObject go, Collider other)
        {
            foreach (var c in go.components.ToArray())
                if (c is MonoBehaviour b && b.triggerEnter != null && !b.destroyed)
                    PlayerLoop.Call(() => b.triggerEnter(other));
        }

        internal static void Clear() => touching.Clear();
    }
}
