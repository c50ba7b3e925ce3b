// Stand-in for the Unity engine's immediate-mode GUI: nothing is drawn; a button is pressed when the host
// clicks inside it (through GUI.matrix), and what each OnGUI pass shows is kept for the host to read.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUIStyle
    {
        public string name = "";
    }

    public class GUISkin : Object
    {
        readonly Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>();
        public GUIStyle GetStyle(string name)
        {
            if (!styles.TryGetValue(name, out var s)) styles[name] = s = new GUIStyle { name = name };
            return s;
        }
    }


    public static class GUI
    {
        static Vector2? click, pendingClick;
        static GUISkin defaultSkin = new GUISkin();
        public static Matrix4x4 matrix = Matrix4x4.identity;
        public static GUISkin skin { get; set; } = defaultSkin;
        public static bool enabled = true;
        /// <summary>Host: what the last OnGUI pass showed (labels, boxes, buttons and textures by name).</summary>
        public static List<string> Shown = new List<string>();
        static List<string> showing = new List<string>();

        /// <summary>Host: a tap at a screen point (pixels, origin top left) for the coming frame's OnGUI.</summary>
        public static void Click(float x, float y) => pendingClick = new Vector2(x, y);

        internal static void Reset() { click = pendingClick = null; matrix = Matrix4x4.identity; skin = defaultSkin = new GUISkin(); Shown = new List<string>(); }
        internal static void BeginFrame() { click = pendingClick; pendingClick = null; showing = new List<string>(); }
        internal static void EndFrame() { Shown = showing; click = null; }

        static void Show(object content) { if (content is Texture t) showing.Add(t.name); else if (content != null) showing.Add(content.ToString()); }
        static bool Pressed(Rect r, object content)
        {
            Show(content);
            if (click == null) return false;
            Vector3 a = matrix.MultiplyPoint(new Vector3(r.x, r.y, 0)), b = matrix.MultiplyPoint(new Vector3(r.xMax, r.yMax, 0));
            if (!new Rect(a.x, a.y, b.x - a.x, b.y - a.y).Contains(click.Value)) return false;
            click = null;
            return enabled;
        }

        public static bool Button(Rect r, string text) => Pressed(r, text);
        public static bool Button(Rect r, string text, GUIStyle style) => Pressed(r, text == "" ? style?.name : text);
        public static bool Button(Rect r, Texture image) => Pressed(r, image);
        public static bool Button(Rect r, Texture image, GUIStyle style) => Pressed(r, image);
        public static void Box(Rect r, string text) => Show(text);
        public static void Box(Rect r, string text, GUIStyle style) => Show(text);
        public static void Box(Rect r, Texture image) => Show(image);
        public static void Label(Rect r, string text) => Show(text);
        public static void Label(Rect r, string text, GUIStyle style) => Show(text);
        public static void Label(Rect r, Texture image) => Show(image);
        public static void Label(Rect r, Texture image, GUIStyle style) => Show(image);
        public static void DrawTexture(Rect r, Texture image) => Show(image);
        public static void DrawTexture(Rect r, Texture image, ScaleMode mode) => Show(image);
        public static void DrawTexture(Rect r, Texture image, ScaleMode mode, bool alphaBlend) => Show(image);
    }

    /// <summary>The GUI event being handled: the mouse in GUI coordinates (origin top left).</summary>
    public class Event
    {
        public static Event current => new Event();
        public Vector2 mousePosition => new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
    }

    public static class GUIUtility
    {
        /// <summary>Turns what GUI draws next by the angle around the pivot (GUI coordinates).</summary>
        public static void RotateAroundPivot(float angle, Vector2 pivot)
        {
            Vector3 p = GUI.matrix.MultiplyPoint(pivot);
            GUI.matrix = Matrix4x4.TRS(p, Quaternion.Euler(0, 0, angle), Vector3.one) * Matrix4x4.TRS(-p, Quaternion.identity, Vector3.one) * GUI.matrix;
        }
    }

    public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }
}
