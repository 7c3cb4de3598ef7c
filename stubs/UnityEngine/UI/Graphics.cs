// Stand-in for Unity's uGUI graphics and canvas (Graphic, Text, Image, RawImage, Canvas, CanvasRenderer, CanvasScaler, layout groups, RectTransformUtility): values kept, nothing drawn; a root canvas covers the screen.
using System;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public class Canvas : Behaviour
    {
        private Camera m_WorldCamera;
        private float m_ScaleFactor = 1f;
        public Camera worldCamera { get => m_WorldCamera; set => m_WorldCamera = value; }
        public float scaleFactor { get => m_ScaleFactor; set => m_ScaleFactor = value; }

        // A root canvas covers the screen, in screen pixels, as Unity lays out a screen-space canvas.
        internal override void EngineUpdate(float deltaTime)
        {
            if (transform.parent != null || transform is not RectTransform rt) return;
            rt.sizeDelta = new Vector2(Screen.width, Screen.height);
            rt.position = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
        }
    }

    // Holds the alpha that Graphic.CrossFadeAlpha sets.
    public class CanvasRenderer : Component
    {
        private float m_Alpha = 1f;
        public float GetAlpha() => m_Alpha;
        public void SetAlpha(float alpha) => m_Alpha = alpha;
    }

    public static class RectTransformUtility
    {
        // The screen point relative to the rect's world position, divided by its world scale; the camera is ignored.
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            if (rect == null) return false;
            Vector3 p = rect.position, s = rect.lossyScale;
            float x = screenPoint.x - p.x, y = screenPoint.y - p.y;
            localPoint = new Vector2(s.x != 0f ? x / s.x : x, s.y != 0f ? y / s.y : y);
            return true;
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
            => ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out Vector2 local) && rect.rect.Contains(local);
    }
}

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        protected Color m_Color = Color.white;
        protected Material m_Material;

        public virtual Color color { get => m_Color; set => m_Color = value; }
        /// <summary>
        /// With none set, this returns null, while Unity's Graphic falls back to its default UI
        /// material.
        /// </summary>
        public virtual Material material { get => m_Material; set => m_Material = value; }
        public RectTransform rectTransform => transform as RectTransform;

        /// <summary>
        /// Unity's Graphic requires a CanvasRenderer on its object from the start; this stub adds
        /// one only on the first read of this property.
        /// </summary>
        public CanvasRenderer canvasRenderer
        {
            get
            {
                CanvasRenderer cr = GetComponent<CanvasRenderer>();
                return cr != null ? cr : gameObject.AddComponent<CanvasRenderer>();
            }
        }

        // No fade over time: the target alpha is set at once.
        public virtual void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) => canvasRenderer.SetAlpha(alpha);
        /// <summary>
        /// Empty here and not overridden by Image or RawImage, which in Unity resize the rect to
        /// the sprite or texture size.
        /// </summary>
        public virtual void SetNativeSize() { }
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        private string m_Text = "";
        private int m_FontSize = 14;
        private TextAnchor m_Alignment = TextAnchor.UpperLeft;

        public Text() { m_Color = new Color(50f / 255f, 50f / 255f, 50f / 255f, 1f); }

        public virtual string text { get => m_Text; set => m_Text = value ?? ""; }
        public int fontSize { get => m_FontSize; set => m_FontSize = value; }
        public TextAnchor alignment { get => m_Alignment; set => m_Alignment = value; }

        // Estimate without a font: half the font size per character (a full one for CJK), 1.2 line heights.
        public virtual float preferredWidth
        {
            get
            {
                float widest = 0f;
                foreach (string line in m_Text.Split('\n'))
                {
                    float w = 0f;
                    foreach (char c in line) if (c != '\r') w += c >= '\u2E80' ? 1f : 0.5f;
                    widest = Math.Max(widest, w);
                }
                return widest * m_FontSize;
            }
        }

        public virtual float preferredHeight => m_Text.Length == 0 ? 0f : m_Text.Split('\n').Length * m_FontSize * 1.2f;
    }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }

        private Type m_Type = Type.Simple;
        private float m_FillAmount = 1f;
        private Sprite m_Sprite;

        public Sprite sprite { get => m_Sprite; set => m_Sprite = value; }
        public Type type { get => m_Type; set => m_Type = value; }
        public float fillAmount { get => m_FillAmount; set => m_FillAmount = Math.Clamp(value, 0f, 1f); }
    }

    public class RawImage : MaskableGraphic
    {
        private Texture m_Texture;
        public Texture texture { get => m_Texture; set => m_Texture = value; }
    }

    public class CanvasScaler : UIBehaviour
    {
        /// <summary>
        /// Only the reference resolution is kept; nothing scales the canvas, so Canvas.scaleFactor
        /// stays where it is set, 1 by default.
        /// </summary>
        private Vector2 m_ReferenceResolution = new Vector2(800f, 600f);
        public Vector2 referenceResolution { get => m_ReferenceResolution; set => m_ReferenceResolution = value; }
    }

    public class GraphicRaycaster : UIBehaviour { }

    // Layout groups keep their settings; children are not arranged.
    public abstract class LayoutGroup : UIBehaviour { }

    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        private bool m_ChildForceExpandWidth = true;
        private bool m_ChildForceExpandHeight = true;
        public bool childForceExpandWidth { get => m_ChildForceExpandWidth; set => m_ChildForceExpandWidth = value; }
        public bool childForceExpandHeight { get => m_ChildForceExpandHeight; set => m_ChildForceExpandHeight = value; }
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { }

    public class GridLayoutGroup : LayoutGroup
    {
        private Vector2 m_CellSize = new Vector2(100f, 100f);
        private Vector2 m_Spacing = Vector2.zero;
        public Vector2 cellSize { get => m_CellSize; set => m_CellSize = value; }
        public Vector2 spacing { get => m_Spacing; set => m_Spacing = value; }
    }
}
