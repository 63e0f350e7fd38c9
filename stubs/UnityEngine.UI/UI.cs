// Stand-in for UnityEngine.UI (the engine's UI, not rebuilt): the widgets' state; the host draws
// and taps them.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform => transform as RectTransform;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        /// <summary>
        /// A plain field here, so values outside 0 to 1 are kept as given; Unity's Image clamps
        /// fillAmount to that range.
        /// </summary>
        public float fillAmount = 1;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Selectable : UIBehaviour
    {
        public Image image => GetComponent<Image>();
    }

    public class Button : Selectable
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        public class ButtonClickedEvent : UnityEvent { }
    }

    public class InputField : Selectable
    {
        public string text = "";
    }

    public class ScrollRect : UIBehaviour
    {
        public RectTransform content;
        public float verticalNormalizedPosition = 1;
    }

    public class RectOffset
    {
        public int left, right, top, bottom;
        public int horizontal => left + right;
        public int vertical => top + bottom;
    }

    public class LayoutGroup : UIBehaviour
    {
        public RectOffset padding = new RectOffset();
    }

    public class GridLayoutGroup : LayoutGroup
    {
        public enum Axis { Horizontal, Vertical }
        public Vector2 cellSize;
        public Vector2 spacing;
        public Axis startAxis;
    }

    public class VerticalLayoutGroup : LayoutGroup
    {
        public float spacing;
    }
}
