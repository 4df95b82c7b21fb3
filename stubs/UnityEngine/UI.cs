// Stand-in for Unity's uGUI (UnityEngine.UI, UnityEngine.EventSystems, UnityEngine.Events, RectTransform,
// Canvas): elements keep the state the code sets and reads, get a screen rectangle from their anchors, and a
// click of the command queue reaches the topmost element under it. Own code written from the game's callers.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    [Serializable]
    public class UnityEvent
    {
        UnityAction listeners;
        public void AddListener(UnityAction a) { listeners += a; }
        public void RemoveListener(UnityAction a) { listeners -= a; }
        public void RemoveAllListeners() { listeners = null; }
        public void Invoke() { if (listeners != null) listeners(); }
    }

    [Serializable]
    public class UnityEvent<T0>
    {
        UnityAction<T0> listeners;
        public void AddListener(UnityAction<T0> a) { listeners += a; }
        public void RemoveListener(UnityAction<T0> a) { listeners -= a; }
        public void RemoveAllListeners() { listeners = null; }
        public void Invoke(T0 v) { if (listeners != null) listeners(v); }
    }
}

namespace UnityEngine
{
    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode;
        public int sortingOrder;
        public float scaleFactor = 1;
        public Camera worldCamera;
    }

    public class RectTransform : Transform
    {
        public Vector2 anchorMin = new Vector2(0.5f, 0.5f), anchorMax = new Vector2(0.5f, 0.5f), pivot = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta = new Vector2(100, 100);
        public Vector2 anchoredPosition { get { return localPositionField; } set { localPositionField = new Vector3(value.x, value.y, localPositionField.z); } }

        internal override void CopyFrom(Transform t)
        {
            base.CopyFrom(t);
            localPositionField = Vector3.zero;
        }

        RectTransform ParentRect { get { return parent as RectTransform; } }

        /// <summary>The rectangle on the screen (pixels, origin bottom-left); a root canvas covers the screen.</summary>
        public Rect ScreenRect()
        {
            RectTransform p = ParentRect;
            if (p == null) return new Rect(0, 0, Screen.width, Screen.height);
            Rect pr = p.ScreenRect();
            Vector2 amin = new Vector2(pr.x + anchorMin.x * pr.width, pr.y + anchorMin.y * pr.height);
            Vector2 amax = new Vector2(pr.x + anchorMax.x * pr.width, pr.y + anchorMax.y * pr.height);
            Vector2 size = amax - amin + sizeDelta;
            size = new Vector2(size.x * localScale.x, size.y * localScale.y);
            Vector2 piv = new Vector2(amin.x + (amax.x - amin.x) * pivot.x, amin.y + (amax.y - amin.y) * pivot.y) + anchoredPosition;
            return new Rect(piv.x - size.x * pivot.x, piv.y - size.y * pivot.y, size.x, size.y);
        }

        /// <summary>The rectangle in local space, around the pivot.</summary>
        public Rect rect
        {
            // Includes the element's own localScale, because ScreenRect multiplies by it. In
            // Unity, rect is the unscaled size in the element's local space.
            get
            {
                Rect s = ScreenRect();
                return new Rect(-s.width * pivot.x, -s.height * pivot.y, s.width, s.height);
            }
        }

        public override Vector3 position
        {
            get { Rect r = ScreenRect(); return new Vector3(r.x + r.width * pivot.x, r.y + r.height * pivot.y, localPositionField.z); }
            set { Vector3 d = value - position; anchoredPosition += new Vector2(d.x, d.y); }
        }
        /// <summary>
        /// Takes an int axis, 0 meaning horizontal, and writes the size straight into sizeDelta.
        /// Unity subtracts the span between the anchors, so the two agree only when the anchors on
        /// that axis coincide.
        /// </summary>
        public void SetSizeWithCurrentAnchors(int axis, float size) { if (axis == 0) sizeDelta.x = size; else sizeDelta.y = size; }
    }
}

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { }

    public class BaseEventData
    {
        public BaseEventData(EventSystem es) { }
    }

    public enum PointerInputButton { Left, Right, Middle }

    public class PointerEventData : BaseEventData
    {
        public Vector2 position;
        public PointerInputButton button;
        public GameObject pointerPress, pointerEnter;
        public int clickCount = 1;
        public PointerEventData(EventSystem es) : base(es) { }
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
        public float distance;
        public int index;
        public Vector2 screenPosition;
    }

    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }

    public partial class EventSystem : UIBehaviour
    {
        static EventSystem aktualny;
        public static EventSystem current { get { return aktualny != null ? aktualny : FindObjectOfType<EventSystem>(); } set { aktualny = value; } }
        static readonly List<GameObject> hovered = new List<GameObject>();

        /// <summary>The raycast-target graphics under the point, topmost first.</summary>
        public void RaycastAll(PointerEventData data, List<RaycastResult> results)
        {
            results.Clear();
            results.AddRange(Hits(data.position).Select((g, i) => new RaycastResult { gameObject = g.gameObject, index = i, screenPosition = data.position }));
        }
        public bool IsPointerOverGameObject() { return Hits(Input.mousePosition).Any(); }

        static List<Graphic> Hits(Vector2 p)
        {
            List<Graphic> l = ScreenPrinter.UiElements().OfType<Graphic>()
                .Where(g => g.enabled && g.raycastTarget && ((RectTransform)g.transform).ScreenRect().Contains(p)).ToList();
            l.Reverse();
            return l;
        }

        /// <summary>Each frame, before Update: pointer enter/exit and the click of the command queue.</summary>
        internal static void Process()
        {
            Vector2 mouse = Input.mousePosition;
            List<GameObject> under = Hits(mouse).Select(g => g.gameObject).ToList();
            PointerEventData data = new PointerEventData(null) { position = mouse };
            foreach (GameObject g in hovered.ToList())
                if (g == null || !under.Contains(g)) { hovered.Remove(g); if (g != null) foreach (IPointerExitHandler h in g.GetComponents<Component>().OfType<IPointerExitHandler>()) h.OnPointerExit(data); }
            foreach (GameObject g in under)
                if (!hovered.Contains(g)) { hovered.Add(g); foreach (IPointerEnterHandler h in g.GetComponents<Component>().OfType<IPointerEnterHandler>()) h.OnPointerEnter(data); }
            if (!Input.clickNow.HasValue) return;
            Vector2 p = Input.clickNow.Value;
            GameObject top = Hits(p).Select(g => g.gameObject).FirstOrDefault();
            if (top == null) return;
            data = new PointerEventData(null) { position = p, pointerPress = top };
            // the nearest control or click handler up from the hit element takes the click, as in Unity
            for (Transform t = top.transform; t != null; t = t.parent)
            {
                Selectable s = t.GetComponents<Selectable>().FirstOrDefault(c => c.enabled);
                if (s != null) { if (s.IsInteractable()) s.Press(p); return; }
                IPointerClickHandler h = t.GetComponents<Component>().OfType<IPointerClickHandler>().FirstOrDefault(c => !(c is Behaviour) || ((Behaviour)(object)c).enabled);
                if (h != null) { h.OnPointerClick(data); return; }
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
        public Material material;
        public RectTransform rectTransform { get { return transform as RectTransform; } }
        public Canvas canvas { get { return GetComponentInParent<Canvas>(); } }
        /// <summary>
        /// Sets the alpha of color at once and ignores the duration. Unity tweens the
        /// CanvasRenderer alpha over the duration and leaves color unchanged.
        /// </summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { color.a = alpha; }
        /// <summary>
        /// Empty, and Image does not override it. In Unity, an Image resizes to its sprite's native
        /// size.
        /// </summary>
        public void SetNativeSize() { }
    }
    public class MaskableGraphic : Graphic { }

    public class Font : Object { }

    public class Text : MaskableGraphic
    {
        public string text = "";
        public int fontSize = 14;
        public FontStyle fontStyle;
        public TextAnchor alignment;
        public Font font;
        public bool supportRichText = true;
        /// <summary>
        /// Estimates the size from line and character counts. Unity measures the text with its
        /// font.
        /// </summary>
        public float preferredHeight { get { return (text ?? "").Split('\n').Length * fontSize * 1.2f; } }
        public float preferredWidth { get { return (text ?? "").Split('\n').Max(l => l.Length) * fontSize * 0.6f; } }
    }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }
        public Sprite sprite, overrideSprite;
        public Type type;
        public FillMethod fillMethod;
        public float fillAmount = 1;
        public bool preserveAspect;
    }

    public struct ColorBlock
    {
        public Color normalColor, highlightedColor, pressedColor, disabledColor;
        public float colorMultiplier, fadeDuration;
        public static ColorBlock defaultColorBlock
        {
            get { return new ColorBlock { normalColor = Color.white, highlightedColor = new Color(0.96f, 0.96f, 0.96f), pressedColor = new Color(0.78f, 0.78f, 0.78f), disabledColor = new Color(0.78f, 0.78f, 0.78f, 0.5f), colorMultiplier = 1, fadeDuration = 0.1f }; }
        }
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable = true;
        public ColorBlock colors = ColorBlock.defaultColorBlock;
        public Graphic targetGraphic;
        public Image image { get { return targetGraphic as Image; } set { targetGraphic = value; } }
        public bool IsInteractable() { return interactable && enabled; }
        /// <summary>
        /// Does nothing here. Unity makes this the selected object of the event system.
        /// </summary>
        public void Select() { }
        internal virtual void Press(Vector2 screenPoint) { }
    }

    public class Button : Selectable
    {
        [Serializable] public class ButtonClickedEvent : Events.UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        internal override void Press(Vector2 p) { onClick.Invoke(); }
    }

    public class ToggleGroup : UIBehaviour
    {
        public bool allowSwitchOff;
    }

    public class Toggle : Selectable
    {
        [Serializable] public class ToggleEvent : Events.UnityEvent<bool> { }
        public ToggleEvent onValueChanged = new ToggleEvent();
        public ToggleGroup group;
        public Graphic graphic;
        bool wlaczony = true;
        public bool isOn
        {
            get { return wlaczony; }
            set
            {
                if (wlaczony == value) return;
                wlaczony = value;
                if (value && group != null)
                    foreach (Toggle t in FindObjectsOfType<Toggle>()) if (t != this && t.group == group) t.isOn = false;
                onValueChanged.Invoke(value);
            }
        }
        internal override void Press(Vector2 p) { if (!(isOn && group != null && !group.allowSwitchOff)) isOn = !isOn; }
    }

    public class Slider : Selectable
    {
        [Serializable] public class SliderEvent : Events.UnityEvent<float> { }
        public SliderEvent onValueChanged = new SliderEvent();
        public float minValue = 0, maxValue = 1;
        public bool wholeNumbers;
        float wartosc;
        public float value
        {
            get { return wartosc; }
            set
            {
                float v = Mathf.Clamp(value, minValue, maxValue);
                if (wholeNumbers) v = Mathf.Round(v);
                if (v == wartosc) return;
                wartosc = v;
                onValueChanged.Invoke(v);
            }
        }
        public float normalizedValue { get { return Mathf.InverseLerp(minValue, maxValue, value); } set { this.value = Mathf.Lerp(minValue, maxValue, value); } }
        /// <summary>
        /// Always maps the click along x, from left to right. Unity's Slider also follows its
        /// direction, so a vertical or reversed slider reads the other axis or the opposite way.
        /// </summary>
        internal override void Press(Vector2 p)
        {
            Rect r = ((RectTransform)transform).ScreenRect();
            normalizedValue = (p.x - r.x) / r.width;
        }
    }

    public class Scrollbar : Selectable
    {
        [Serializable] public class ScrollEvent : Events.UnityEvent<float> { }
        public ScrollEvent onValueChanged = new ScrollEvent();
        public float size = 0.2f;
        /// <summary>
        /// The value setter never reads this. Unity snaps the value to that many steps when it is
        /// above one.
        /// </summary>
        public int numberOfSteps;
        float wartosc;
        public float value { get { return wartosc; } set { float v = Mathf.Clamp01(value); if (v == wartosc) return; wartosc = v; onValueChanged.Invoke(v); } }
        internal override void Press(Vector2 p)
        {
            Rect r = ((RectTransform)transform).ScreenRect();
            value = r.width >= r.height ? (p.x - r.x) / r.width : (p.y - r.y) / r.height;
        }
    }

    /// <summary>Stacks the active children from the top edge, each at full width and its own height.</summary>
    public class VerticalLayoutGroup : UIBehaviour
    {
        public float spacing;

        void LateUpdate()
        {
            float y = 0;
            foreach (Transform t in transform)
            {
                RectTransform r = t as RectTransform;
                if (r == null || !t.gameObject.activeSelf) continue;
                float h = r.sizeDelta.y;
                r.anchorMin = new Vector2(0, 1); r.anchorMax = Vector2.one; r.pivot = new Vector2(0.5f, 1);
                r.sizeDelta = new Vector2(0, h);
                r.anchoredPosition = new Vector2(0, -y);
                y += h + spacing;
            }
        }
    }
}
