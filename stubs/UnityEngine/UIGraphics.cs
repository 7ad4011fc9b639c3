// Stand-in for Unity's UnityEngine.UI components (Graphic, Image, Text, Selectable, Button, ScrollRect) (plain C#; Unity is not here).
using System.Globalization;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : Behaviour
    {
        public Color color { get; set; } = Color.white;

        internal static string ColorPart(Color c) =>
            c.r == 1f && c.g == 1f && c.b == 1f && c.a == 1f ? ""
            : string.Format(CultureInfo.InvariantCulture, ", color ({0:0.00}, {1:0.00}, {2:0.00}, {3:0.00})", c.r, c.g, c.b, c.a);
    }

    public class Image : Graphic
    {
        /// <summary>
        /// Unity's Image.Type also has Sliced and Tiled, and there Filled is 3; here Filled is 1,
        /// so casts between the enum and int differ.
        /// </summary>
        public enum Type { Simple, Filled }

        private float _fillAmount = 1f;

        public Sprite sprite { get; set; }
        public bool preserveAspect { get; set; }
        public Type type { get; set; } = Type.Simple;
        public float fillAmount { get => _fillAmount; set => _fillAmount = Mathf.Clamp01(value); }

        internal override string Describe()
        {
            if (!enabled) return null;
            string s = sprite ? "sprite " + sprite.name : "image";
            if (type == Type.Filled) s += string.Format(CultureInfo.InvariantCulture, ", fill {0:0.00}", _fillAmount);
            return s + ColorPart(color);
        }
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";

        internal override string Describe() => enabled ? "text \"" + text + "\"" + ColorPart(color) : null;
    }

    public class Selectable : Behaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public UnityEvent onClick { get; } = new UnityEvent();

        /// <summary>
        /// Unity's Button acts only on the left button and also honours interactable on parent
        /// CanvasGroups; this stub ignores eventData and checks only isActiveAndEnabled and its own
        /// interactable.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            if (isActiveAndEnabled && interactable) onClick.Invoke();
        }

        internal override string Describe() => enabled ? (interactable ? "button" : "button (not interactable)") : null;
    }

    public class ScrollRect : Behaviour
    {
        private float _horizontal;

        public RectTransform content { get; set; }
        /// <summary>
        /// In Unity this value is derived from the content's position in the viewport, and setting
        /// it moves the content; in this stub it is only a stored number clamped to 0..1, and
        /// content never moves.
        /// </summary>
        public float horizontalNormalizedPosition { get => _horizontal; set => _horizontal = Mathf.Clamp01(value); }
    }
}
