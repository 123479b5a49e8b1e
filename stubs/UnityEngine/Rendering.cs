// Stand-in for Unity's rendering components as state only (nothing is drawn): Camera (orthographic
// mapping to a fixed 1080x1920 screen), Renderer, SpriteRenderer, TrailRenderer, LineRenderer,
// ParticleSystem (with ParticleSystemRenderer), Animator, CanvasGroup, UIVertex, and the assets
// Sprite and Material.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        [SerializeField] bool m_Orthographic = true;
        [SerializeField] float m_OrthographicSize = 5f;

        public bool orthographic
        {
            get { return m_Orthographic; }
            set { m_Orthographic = value; }
        }

        // The first enabled camera on an active object tagged MainCamera.
        public static Camera main
        {
            get
            {
                foreach (Camera c in EngineHost.cameras)
                {
                    if (!c.m_Destroyed && c.enabled && c.gameObject.activeInHierarchy && c.CompareTag("MainCamera"))
                    {
                        return c;
                    }
                }
                return null;
            }
        }

        internal override void OnRegister()
        {
            EngineHost.cameras.Add(this);
        }

        float PixelsPerUnit
        {
            get { return Screen.height / (2f * m_OrthographicSize); }
        }

        // Screen pixels from the bottom-left corner; z is the distance in front of the camera.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            // The mapping is always orthographic, even when orthographic is false, where Unity
            // would use a perspective projection. The screen size comes from Screen rather than
            // the real display.
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float ppu = PixelsPerUnit;
            return new Vector3(local.x * ppu + Screen.width / 2f, local.y * ppu + Screen.height / 2f, local.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float ppu = PixelsPerUnit;
            Vector3 local = new Vector3((position.x - Screen.width / 2f) / ppu, (position.y - Screen.height / 2f) / ppu, position.z);
            return transform.position + transform.rotation * local;
        }

    }

    public class Renderer : Component
    {
        [SerializeField] bool m_Enabled = true;
        [SerializeField] string m_SortingLayerName = "Default";

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        public string sortingLayerName
        {
            get { return m_SortingLayerName; }
            set { m_SortingLayerName = value; }
        }
    }

    public class SpriteRenderer : Renderer
    {
        [SerializeField] Sprite m_Sprite;
        [SerializeField] Color m_Color = Color.white;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set { m_Sprite = value; }
        }

        public Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }
    }

    public class TrailRenderer : Renderer
    {
    }

    public class LineRenderer : Renderer
    {
        [SerializeField] Vector3[] m_Positions = new Vector3[2];

        public int positionCount
        {
            get { return m_Positions.Length; }
            set { Array.Resize(ref m_Positions, value); }
        }

        // Unity grows nothing here: an index past positionCount is an error.
        public void SetPosition(int index, Vector3 position)
        {
            if (index < 0 || index >= m_Positions.Length)
            {
                Debug.LogError("LineRenderer.SetPosition index out of bounds!");
                return;
            }
            m_Positions[index] = position;
        }

        public Vector3 GetPosition(int index)
        {
            return m_Positions[index];
        }
    }

    // Unity adds the renderer with every particle system.
    [RequireComponent(typeof(ParticleSystemRenderer))]
    public class ParticleSystem : Component
    {
        [SerializeField] float m_StartSize = 1f;
        [SerializeField] float m_GravityModifier;

        public float startSize
        {
            get { return m_StartSize; }
            set { m_StartSize = value; }
        }

        public float gravityModifier
        {
            get { return m_GravityModifier; }
            set { m_GravityModifier = value; }
        }

    }

    public class ParticleSystemRenderer : Renderer
    {
    }

    public class Animator : Behaviour
    {
    }

    public class CanvasGroup : Behaviour
    {
        [SerializeField] float m_Alpha = 1f;

        public float alpha
        {
            get { return m_Alpha; }
            set { m_Alpha = Mathf.Clamp01(value); }
        }
    }

    public struct UIVertex
    {
        public Color32 color;
    }

    // Blank image asset with a name.
    public class Sprite : Object
    {
        internal Sprite()
        {
        }
    }

    public class Material : Object
    {
        internal Material()
        {
        }
    }
}

namespace UnityEngine.Rendering
{
}

namespace UnityEngine.Playables
{
}

namespace UnityEngine.PlayerLoop
{
}
