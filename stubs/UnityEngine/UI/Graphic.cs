// Stand-in for Unity's UI graphics (Graphic, Text, Image): what they show is kept
// as state (text, sprite, colour, material, fill); nothing is drawn.
using UnityEngine;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        public Color color = Color.white;
        public Material material;
    }

    public class Text : Graphic
    {
        public string text = string.Empty;
    }

    public class Image : Graphic
    {
        public enum Type
        {
            Simple,
            Sliced
        }

        public Sprite sprite;
        public Type type = Type.Simple;

        [SerializeField]
        private float m_FillAmount = 1f;

        // Kept within 0..1.
        public float fillAmount
        {
            get { return m_FillAmount; }
            set { m_FillAmount = System.Math.Clamp(value, 0f, 1f); }
        }
    }
}
