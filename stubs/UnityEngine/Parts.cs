// Stand-in for the Unity engine (not Unity's code): the plain parts that the game calls. They keep
// their values; nothing is drawn, played or emitted.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    /// <summary>A perspective camera looking along its forward axis.</summary>
    public sealed class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public int cullingMask = -1;

        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float half = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * v.z;
            float aspect = (float)Screen.width / Screen.height;
            return new Vector3(0.5f + v.x / (2 * half * aspect), 0.5f + v.y / (2 * half), v.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 v = WorldToViewportPoint(p);
            return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
        }
    }

    public sealed class Sprite : Object { }

    public sealed class Material : Object
    {
        public Color color = Color.white;

        public Material() { }
        public Material(Material source)
        {
            name = source.name;
            color = source.color;
        }
    }

    /// <summary>material and materials give this renderer its own copies, made on first use.</summary>
    public class Renderer : Component
    {
        public Material[] sharedMaterials = new Material[0];
        [NonSerialized] bool instanced;

        public Material[] materials
        {
            get
            {
                if (!instanced)
                {
                    // The copies keep the original names; Unity's instanced materials get "
                    // (Instance)" added to their names.
                    sharedMaterials = Array.ConvertAll(sharedMaterials, m => new Material(m));
                    instanced = true;
                }
                return (Material[])sharedMaterials.Clone();
            }
        }

        public Material material
        {
            get => materials.Length > 0 ? materials[0] : null;
            set
            {
                sharedMaterials = new[] { value };
                instanced = true;
            }
        }
    }

    public sealed class MeshRenderer : Renderer { }
    public sealed class SkinnedMeshRenderer : Renderer { }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public sealed class TextMesh : Component
    {
        public string text = "";
    }

    public sealed class LineRenderer : Renderer
    {
        public int positionCount;
        public Color startColor = Color.white, endColor = Color.white;
        Vector3[] positions = new Vector3[0];

        public void SetPosition(int index, Vector3 position)
        {
            if (positions.Length < positionCount) Array.Resize(ref positions, positionCount);
            positions[index] = position;
        }
    }

    public enum ParticleSystemSimulationSpace { Local, World }

    /// <summary>Emits nothing; the module values are kept.</summary>
    public sealed class ParticleSystem : Component
    {
        bool velocityEnabled;
        ParticleSystemSimulationSpace velocitySpace;
        float velocityX;

        public VelocityOverLifetimeModule velocityOverLifetime => new VelocityOverLifetimeModule(this);

        public struct VelocityOverLifetimeModule
        {
            readonly ParticleSystem ps;
            internal VelocityOverLifetimeModule(ParticleSystem ps) { this.ps = ps; }

            public bool enabled { get => ps.velocityEnabled; set => ps.velocityEnabled = value; }
            public ParticleSystemSimulationSpace space { get => ps.velocitySpace; set => ps.velocitySpace = value; }
            public float xMultiplier { get => ps.velocityX; set => ps.velocityX = value; }
        }
    }

    /// <summary>Play records the state that would play.</summary>
    public sealed class Animator : Behaviour
    {
        public float speed = 1;
        public string stateName { get; private set; }

        public void Play(string state) => stateName = state;
        /// <summary>
        /// The layer and the normalized time are ignored, so a later Play on any layer replaces the
        /// one recorded state; Unity starts the state on that layer at that time.
        /// </summary>
        public void Play(string state, int layer) => stateName = state;
        public void Play(string state, int layer, float normalizedTime) => stateName = state;
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
    }

    public sealed class Image : Graphic
    {
        public Sprite sprite;
        /// <summary>
        /// Empty here; Unity resizes the image's RectTransform to the sprite's pixel size.
        /// </summary>
        public void SetNativeSize() { }
    }

    public sealed class Text : Graphic
    {
        public string text = "";
    }

    public sealed class Button : Behaviour { }
}

namespace UnityEngine.EventSystems
{
    public sealed class EventSystem : Behaviour
    {
        public static EventSystem current { get; private set; }
        public GameObject currentSelectedGameObject { get; set; }

        public EventSystem() { current = this; }
    }
}
