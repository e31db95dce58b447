// Stand-in for the engine's immediate-mode GUI: nothing is drawn, the texts of labels, boxes and
// buttons are kept for the host, and a mouse press this frame clicks the first enabled button
// whose rect holds the point.
namespace UnityEngine
{
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

    public class GUIStyleState
    {
        public Texture2D background { get; set; } = new Texture2D(1, 1);
        public Color textColor { get; set; } = Color.black;
    }

    public class GUIStyle
    {
        public GUIStyleState normal { get; set; } = new GUIStyleState();
        public GUIStyleState active { get; set; } = new GUIStyleState();
        public int fontSize { get; set; }
        public FontStyle fontStyle { get; set; }
        public RectOffset padding { get; set; } = new RectOffset(0, 0, 0, 0);

        public GUIStyle() { }
        public GUIStyle(GUIStyle other)
        {
            // A copy has states of its own, as in the engine.
            normal = new GUIStyleState { background = other.normal.background, textColor = other.normal.textColor };
            active = new GUIStyleState { background = other.active.background, textColor = other.active.textColor };
            fontSize = other.fontSize;
            fontStyle = other.fontStyle;
            padding = other.padding;
        }

        // Text measured at half the font size a character and 1.2 font sizes a line.
        public Vector2 CalcSize(GUIContent content)
        {
            string[] lines = (content.text ?? "").Split('\n');
            int size = fontSize > 0 ? fontSize : 13, longest = 0;
            foreach (string l in lines) longest = System.Math.Max(longest, l.Length);
            return new Vector2(longest * size * 0.5f, lines.Length * size * 1.2f);
        }
    }

    public class RectOffset
    {
        public int left, right, top, bottom;
        public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
    }

    public class GUIContent
    {
        public string text;
        public GUIContent(string text) { this.text = text; }
    }

    /// <summary>A blank skin: every style has a blank background.</summary>
    public sealed class GUISkin : Object
    {
        public GUIStyle label { get; set; } = new GUIStyle();
        public GUIStyle button { get; set; } = new GUIStyle();
        public GUIStyle box { get; set; } = new GUIStyle();
    }

    public static class GUI
    {
        static Vector2? click;
        static readonly GUISkin defaultSkin = new GUISkin();
        static GUISkin skin0;

        public static GUISkin skin { get => skin0 ?? defaultSkin; set => skin0 = value; }
        public static bool enabled { get; set; } = true;
        public static int depth { get; set; }
        public static Color backgroundColor { get; set; } = Color.white;

        // A press this frame, in GUI space (y down from the top).
        internal static void BeginFrame() =>
            click = Input.GetMouseButtonDown(0) ? new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y) : (Vector2?)null;

        internal static void Reset()
        {
            click = null;
            skin0 = null;
            enabled = true;
            depth = 0;
            backgroundColor = Color.white;
        }

        public static bool Button(Rect position, string text)
        {
            Host.GuiTexts.Add(text);
            Host.GuiButtons.Add(position);
            if (!enabled || click == null || !position.Contains(click.Value)) return false;
            click = null;
            return true;
        }

        public static void Label(Rect position, string text) => Host.GuiTexts.Add(text);
        public static void Box(Rect position, string text) => Host.GuiTexts.Add(text);
        public static void DrawTexture(Rect position, Texture image) { }
        public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords) { }
    }

    public static class GUILayout
    {
        public static void BeginArea(Rect screenRect) { }
        public static void EndArea() { }
        public static void Label(string text, GUIStyle style) => Host.GuiTexts.Add(text);
    }
}
