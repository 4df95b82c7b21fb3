// Stand-in for Unity's immediate-mode GUI (UnityEngine.GUI, GUILayout): controls get plain rectangles
// (GUILayout stacks them) and report a click when a click of the command queue lands in them. Also the
// `screen` and `scene` printouts of the player loop. Own code written from how the game's scripts call it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine.UI;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

    public class GUIStyle
    {
        public int fontSize;
        public FontStyle fontStyle;
        public TextAnchor alignment;
        public bool wordWrap, richText = true;
        public GUIStyle() { }
        /// <summary>
        /// Copies size, style, alignment and wrapping but not richText, which stays true; Unity's
        /// copy constructor copies every setting of the other style.
        /// </summary>
        public GUIStyle(GUIStyle other) { if (other != null) { fontSize = other.fontSize; fontStyle = other.fontStyle; alignment = other.alignment; wordWrap = other.wordWrap; } }
    }

    public class GUISkin : Object
    {
        public GUIStyle box = new GUIStyle(), label = new GUIStyle(), button = new GUIStyle(), toggle = new GUIStyle(),
            textField = new GUIStyle(), textArea = new GUIStyle(), window = new GUIStyle(), horizontalSlider = new GUIStyle();
    }

    public class GUIContent
    {
        public string text = "";
        public Texture image;
        public string tooltip = "";
        public GUIContent() { }
        public GUIContent(string text) { this.text = text; }
        public GUIContent(Texture image) { this.image = image; }
        public GUIContent(string text, Texture image) { this.text = text; this.image = image; }
    }

    public sealed class GUILayoutOption
    {
        internal float? width, height;
    }

    public static class GUIUtility
    {
        /// <summary>
        /// The stub never sets hotControl, unlike Unity, which sets it to the control held under
        /// the mouse.
        /// </summary>
        public static int hotControl;
        public static int keyboardControl;
    }

    /// <summary>One control drawn in the last OnGUI pass (GUI coordinates: origin top-left, y down).</summary>
    internal struct DrawnControl
    {
        public string kind, text;
        public Rect rect;
    }

    public static partial class GUI
    {
        public static Color color = Color.white, backgroundColor = Color.white, contentColor = Color.white;
        public static bool enabled = true;
        public static int depth;
        static GUISkin skinField;
        public static GUISkin skin { get { return skinField ?? (skinField = new GUISkin()); } set { skinField = value; } }

        internal static List<DrawnControl> drawing = new List<DrawnControl>(), drawn = new List<DrawnControl>();
        static Vector2? click;
        static int controlIndex;

        internal static void ResetFrame() { drawing.Clear(); drawn.Clear(); click = null; GUIUtility.keyboardControl = 0; }
        internal static void BeginFrame()
        {
            drawing = new List<DrawnControl>();
            controlIndex = 0;
            click = Input.clickNow.HasValue ? new Vector2(Input.clickNow.Value.x, Screen.height - Input.clickNow.Value.y) : (Vector2?)null;
            GUILayout.ResetLayout();
        }
        internal static void EndFrame() { drawn = drawing; color = Color.white; enabled = true; }

        static string Text(GUIContent c) { return c == null ? "" : !string.IsNullOrEmpty(c.text) ? c.text : c.image != null ? "[" + c.image.name + "]" : ""; }
        static void Record(string kind, string text, Rect r) { drawing.Add(new DrawnControl { kind = kind, text = text ?? "", rect = r }); }
        /// <summary>Whether this frame's click lands in r; the first control hit takes it.</summary>
        static bool Clicked(Rect r, out Vector2 p)
        {
            controlIndex++;
            p = default(Vector2);
            if (!enabled || !click.HasValue || !r.Contains(click.Value)) return false;
            p = click.Value; click = null;
            GUIUtility.keyboardControl = controlIndex;
            return true;
        }

        public static void Label(Rect r, string text) { Record("Label", text, r); }
        /// <summary>
        /// The style is ignored here, as in the other style overloads of this file; Unity draws the
        /// control with the given style.
        /// </summary>
        public static void Label(Rect r, string text, GUIStyle s) { Label(r, text); }
        public static void Label(Rect r, GUIContent c) { Label(r, Text(c)); }
        public static void Label(Rect r, Texture t) { Label(r, new GUIContent(t)); }
        public static void Box(Rect r, string text) { Record("Box", text, r); }
        public static void Box(Rect r, string text, GUIStyle s) { Box(r, text); }
        public static void Box(Rect r, GUIContent c) { Box(r, Text(c)); }
        public static void DrawTexture(Rect r, Texture t) { Record("Texture", t == null ? "" : t.name, r); }
        public static bool Button(Rect r, string text) { Record("Button", text, r); Vector2 p; return Clicked(r, out p); }
        public static bool Button(Rect r, string text, GUIStyle s) { return Button(r, text); }
        public static bool Button(Rect r, GUIContent c) { return Button(r, Text(c)); }
        public static bool Button(Rect r, Texture t) { return Button(r, new GUIContent(t)); }
        public static bool Toggle(Rect r, bool value, string text) { Record("Toggle", text + (value ? " [x]" : " [ ]"), r); Vector2 p; return Clicked(r, out p) ? !value : value; }
        public static float HorizontalSlider(Rect r, float value, float min, float max)
        {
            Record("Slider", value.ToString("0.##", CultureInfo.InvariantCulture), r);
            Vector2 p;
            if (Clicked(r, out p)) value = Mathf.Lerp(min, max, (p.x - r.x) / r.width);
            return value;
        }
        public static string TextField(Rect r, string text) { return Field("TextField", r, text); }
        public static string TextArea(Rect r, string text) { return Field("TextArea", r, text); }
        static string Field(string kind, Rect r, string text)
        {
            text = text ?? "";
            Vector2 p;
            Clicked(r, out p);
            // Enter and return are dropped even in a TextArea, where Unity would add a line break.
            if (GUIUtility.keyboardControl == controlIndex)
                foreach (char c in Input.inputString)
                    text = c == '\b' ? (text.Length > 0 ? text.Substring(0, text.Length - 1) : text) : c == '\n' || c == '\r' ? text : text + c;
            Record(kind, text, r);
            return text;
        }
    }

    public static class GUILayout
    {
        class Group
        {
            public bool horizontal;
            public float x, y, width, cursor, extent;
        }
        static readonly Stack<Group> groups = new Stack<Group>();
        internal static void ResetLayout() { groups.Clear(); }

        static Group Top
        {
            get
            {
                if (groups.Count == 0) groups.Push(new Group { x = 0, y = 0, width = Screen.width });
                return groups.Peek();
            }
        }
        static Rect Next(string text, float defaultHeight, GUILayoutOption[] options)
        {
            Group g = Top;
            float? w = options == null ? null : options.Select(o => o.width).FirstOrDefault(o => o.HasValue);
            float? h = options == null ? null : options.Select(o => o.height).FirstOrDefault(o => o.HasValue);
            // Without a width option, a control in a horizontal group gets 8 pixels per character
            // plus 12, at least 40. For example, "OK" gives max(40, 28) = 40. Unity instead
            // measures the text in its style.
            float width = w ?? (g.horizontal ? Math.Max(40, (text ?? "").Length * 8 + 12) : g.width);
            float height = h ?? defaultHeight;
            Rect r = g.horizontal ? new Rect(g.x + g.cursor, g.y, width, height) : new Rect(g.x, g.y + g.cursor, width, height);
            Advance(g, width, height);
            return r;
        }
        static void Advance(Group g, float width, float height)
        {
            if (g.horizontal) { g.cursor += width + 2; g.extent = Math.Max(g.extent, height); }
            else { g.cursor += height + 2; g.extent = Math.Max(g.extent, width); }
        }
        static void Begin(bool horizontal)
        {
            Group p = Top;
            // A group nested in a horizontal one gets a fixed width of 200, not a width worked out
            // from its contents as in Unity.
            Group g = new Group { horizontal = horizontal, width = p.horizontal ? 200 : p.width };
            g.x = p.horizontal ? p.x + p.cursor : p.x;
            g.y = p.horizontal ? p.y : p.y + p.cursor;
            groups.Push(g);
        }
        static void End()
        {
            if (groups.Count < 2) return;
            Group g = groups.Pop();
            Group p = Top;
            float width = g.horizontal ? g.cursor : g.extent, height = g.horizontal ? g.extent : g.cursor;
            Advance(p, width, height);
        }

        public static GUILayoutOption Width(float w) { return new GUILayoutOption { width = w }; }
        public static GUILayoutOption Height(float h) { return new GUILayoutOption { height = h }; }
        /// <summary>
        /// MinWidth and MaxWidth set the width exactly, just as Width does; in Unity they only
        /// bound it.
        /// </summary>
        public static GUILayoutOption MinWidth(float w) { return new GUILayoutOption { width = w }; }
        public static GUILayoutOption MaxWidth(float w) { return new GUILayoutOption { width = w }; }
        /// <summary>
        /// ExpandWidth has no effect in this stub, unlike Unity.
        /// </summary>
        public static GUILayoutOption ExpandWidth(bool e) { return new GUILayoutOption(); }

        public static void BeginArea(Rect r) { groups.Push(new Group { x = r.x, y = r.y, width = r.width }); }
        public static void BeginArea(Rect r, GUIStyle s) { BeginArea(r); }
        public static void EndArea() { if (groups.Count > 0) groups.Pop(); }
        public static void BeginHorizontal(params GUILayoutOption[] o) { Begin(true); }
        public static void BeginHorizontal(GUIStyle s, params GUILayoutOption[] o) { Begin(true); }
        public static void EndHorizontal() { End(); }
        public static void BeginVertical(params GUILayoutOption[] o) { Begin(false); }
        public static void BeginVertical(GUIStyle s, params GUILayoutOption[] o) { Begin(false); }
        public static void EndVertical() { End(); }
        /// <summary>
        /// There is no scrolling or clipping here: the children are laid out as a plain vertical
        /// group and the position comes back unchanged. Unity returns the position the user
        /// scrolled to.
        /// </summary>
        public static Vector2 BeginScrollView(Vector2 pos, params GUILayoutOption[] o) { Begin(false); return pos; }
        public static Vector2 BeginScrollView(Vector2 pos, GUIStyle s, params GUILayoutOption[] o) { Begin(false); return pos; }
        public static void EndScrollView() { End(); }
        public static void Space(float pixels) { Advance(Top, Top.horizontal ? pixels : 0, Top.horizontal ? 0 : pixels); }
        /// <summary>
        /// Takes no space, unlike Unity, where it fills the group's spare room.
        /// </summary>
        public static void FlexibleSpace() { }

        public static void Label(string text, params GUILayoutOption[] o) { GUI.Label(Next(text, 20, o), text); }
        public static void Label(string text, GUIStyle s, params GUILayoutOption[] o) { Label(text, o); }
        public static void Label(GUIContent c, params GUILayoutOption[] o) { Label(c.text, o); }
        public static void Label(Texture t, params GUILayoutOption[] o) { GUI.Label(Next("", 20, o), t); }
        public static void Box(string text, params GUILayoutOption[] o) { GUI.Box(Next(text, 20, o), text); }
        public static bool Button(string text, params GUILayoutOption[] o) { return GUI.Button(Next(text, 20, o), text); }
        public static bool Button(string text, GUIStyle s, params GUILayoutOption[] o) { return Button(text, o); }
        public static bool Button(GUIContent c, params GUILayoutOption[] o) { return GUI.Button(Next(c.text, 20, o), c); }
        public static bool Button(Texture t, params GUILayoutOption[] o) { return GUI.Button(Next("", 20, o), t); }
        public static bool Toggle(bool value, string text, params GUILayoutOption[] o) { return GUI.Toggle(Next(text, 20, o), value, text); }
        public static float HorizontalSlider(float value, float min, float max, params GUILayoutOption[] o) { return GUI.HorizontalSlider(Next("", 20, o), value, min, max); }
        public static string TextField(string text, params GUILayoutOption[] o) { return GUI.TextField(Next(text, 20, o), text); }
        /// <summary>
        /// maxLength is ignored; Unity cuts the text to that length.
        /// </summary>
        public static string TextField(string text, int maxLength, params GUILayoutOption[] o) { return TextField(text, o); }
        public static string TextArea(string text, params GUILayoutOption[] o) { return GUI.TextArea(Next(text, 60, o), text); }
    }

    /// <summary>The `screen` and `scene` printouts of the player loop, and `click "TEXT"`.</summary>
    internal static class ScreenPrinter
    {
        static string F(float v) { return v.ToString("0.##", CultureInfo.InvariantCulture); }
        static string R(Rect r) { return "(" + F(r.x) + ", " + F(r.y) + ", " + F(r.width) + ", " + F(r.height) + ")"; }

        /// <summary>Active uGUI elements under active canvases, in drawing order.</summary>
        internal static IEnumerable<Component> UiElements()
        {
            foreach (GameObject g in Engine.Roots())
                foreach (Canvas c in g.GetComponentsInChildren<Canvas>())
                    if (c.enabled && (c.transform.parent == null || c.transform.parent.GetComponentInParent<Canvas>() == null))
                        foreach (Component e in c.GetComponentsInChildren<Component>())
                            if (e is Graphic || e is Selectable) yield return e;
        }

        internal static string Label(Component e)
        {
            Text t = e is Text ? (Text)e : e.GetComponentInChildren<Text>();
            return t == null ? "" : t.text ?? "";
        }

        public static Vector2? FindControl(string text)
        {
            foreach (DrawnControl d in GUI.drawn)
                if (d.text == text && d.kind != "Label") return new Vector2(d.rect.center.x, UnityEngine.Screen.height - d.rect.center.y);
            foreach (Component e in UiElements())
                if (e is Selectable && ((Selectable)e).enabled && Label(e) == text) return ((RectTransform)e.transform).ScreenRect().center;
            foreach (Component e in UiElements())
                if (e is Text && ((Text)e).text == text) return ((RectTransform)e.transform).ScreenRect().center;
            return null;
        }

        public static string Screen()
        {
            StringBuilder s = new StringBuilder();
            s.AppendLine("== screen " + UnityEngine.Screen.width + "x" + UnityEngine.Screen.height + ", scene " + Application.loadedLevelName + ", t=" + F(Time.time) + " s");
            foreach (DrawnControl d in GUI.drawn) s.AppendLine("gui " + d.kind + " \"" + d.text + "\" " + R(d.rect));
            foreach (Component e in UiElements())
            {
                Rect r = ((RectTransform)e.transform).ScreenRect();
                // a control's own image and its label are printed with the control
                Selectable sel = e.GetComponentInParent<Selectable>();
                if (e is Graphic && sel != null && (e.gameObject == sel.gameObject || sel.GetComponentInChildren<Text>() == (object)e)) continue;
                if (e is Button) s.AppendLine("ui Button \"" + Label(e) + "\" " + R(r) + (((Button)e).interactable ? "" : " (disabled)"));
                else if (e is Toggle) s.AppendLine("ui Toggle \"" + Label(e) + "\" " + (((Toggle)e).isOn ? "on " : "off ") + R(r));
                else if (e is Slider) s.AppendLine("ui Slider " + F(((Slider)e).value) + " " + R(r));
                else if (e is Scrollbar) s.AppendLine("ui Scrollbar " + F(((Scrollbar)e).value) + " " + R(r));
                else if (e is Text && ((Text)e).enabled && !string.IsNullOrEmpty(((Text)e).text)) s.AppendLine("ui Text \"" + ((Text)e).text + "\" " + R(r));
                else if (e is Image && ((Image)e).enabled && ((Image)e).color.a > 0)
                {
                    // a fully transparent image shows nothing; a tinted one says its colour
                    Image i = (Image)e;
                    s.AppendLine("ui Image " + e.name + (i.sprite != null ? " sprite=" + i.sprite.name : "") + (i.fillAmount < 1 ? " fill=" + F(i.fillAmount) : "")
                        + (i.color != Color.white ? " color=" + i.color : "") + " " + R(r));
                }
            }
            // sprites in the main camera's view only (all of them without a camera), not fully transparent
            Camera kamera = Camera.main;
            foreach (GameObject g in Engine.SceneObjects())
            {
                if (!g.activeInHierarchy) continue;
                SpriteRenderer sr = g.GetComponent<SpriteRenderer>();
                if (sr != null && sr.enabled && sr.sprite != null && sr.color.a > 0 && InView(kamera, g.transform.position))
                    s.AppendLine("sprite " + g.name + " at " + g.transform.position + " " + sr.sprite.name);
                TextMesh tm = g.GetComponent<TextMesh>();
                if (tm != null && !string.IsNullOrEmpty(tm.text)) s.AppendLine("text \"" + tm.text + "\" at " + g.transform.position);
            }
            return s.ToString();
        }

        static bool InView(Camera kamera, Vector3 p)
        {
            if (kamera == null) return true;
            Vector3 v = kamera.WorldToScreenPoint(p);
            Rect r = kamera.pixelRect;
            return v.x >= r.xMin && v.x <= r.xMax && v.y >= r.yMin && v.y <= r.yMax;
        }

        public static string Scene()
        {
            StringBuilder s = new StringBuilder();
            s.AppendLine("== scene " + Application.loadedLevelName + ", t=" + F(Time.time) + " s");
            foreach (GameObject g in Engine.Roots()) Print(s, g, 0);
            return s.ToString();
        }
        static void Print(StringBuilder s, GameObject g, int depth)
        {
            if (!g.activeInHierarchy) return;
            s.Append(new string(' ', depth * 2)).Append(g.name);
            if (g.tag != "Untagged") s.Append(" #" + g.tag);
            s.Append(" " + g.transform.position + " : ");
            s.AppendLine(string.Join(", ", g.components.Where(c => !(c is Transform)).Select(c => c.GetType().Name)));
            foreach (Transform t in g.transform.children.ToArray()) Print(s, t.gameObject, depth + 1);
        }
    }
}
