// Stand-in for the Unity engine (not Unity's code): immediate-mode GUI, recorded instead of drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ScaleMode { StretchToFill = 0, ScaleAndCrop = 1, ScaleToFit = 2 }
    public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5, LowerLeft = 6, LowerCenter = 7, LowerRight = 8 }
    public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }

    public class Font : Object
    {
    }

    public class GUIStyleState
    {
        public Texture2D background;
        public Color textColor = Color.black;
    }

    public class RectOffset
    {
        public int left, right, top, bottom;
    }

    // A style only carries settings; a string converts to a style of that name.
    public class GUIStyle
    {
        public string name = "";
        public GUIStyleState normal = new GUIStyleState();
        public GUIStyleState hover = new GUIStyleState();
        public GUIStyleState active = new GUIStyleState();
        public GUIStyleState focused = new GUIStyleState();
        public RectOffset border = new RectOffset();
        public RectOffset padding = new RectOffset();
        public RectOffset margin = new RectOffset();
        public Font font;
        public int fontSize;
        public FontStyle fontStyle;
        public TextAnchor alignment;
        public bool wordWrap;
        public bool richText = true;
        public float fixedWidth;
        public float fixedHeight;

        public GUIStyle()
        {
        }

        public GUIStyle(GUIStyle other)
        {
            if (other is null)
                return;
            name = other.name;
            normal = other.normal;
            font = other.font;
            fontSize = other.fontSize;
            fontStyle = other.fontStyle;
            alignment = other.alignment;
            wordWrap = other.wordWrap;
        }

        public static GUIStyle none { get { return new GUIStyle { name = "none" }; } }

        public static implicit operator GUIStyle(string str)
        {
            return new GUIStyle { name = str ?? "" };
        }
    }

    public class GUISkin : Object
    {
        public Font font;
        public GUIStyle box = new GUIStyle { name = "box" };
        public GUIStyle label = new GUIStyle { name = "label" };
        public GUIStyle button = new GUIStyle { name = "button" };
        public GUIStyle textField = new GUIStyle { name = "textfield" };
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

    // Rule 11: each draw becomes one line of the record; a host click makes the first
    // button holding the point return true during the next OnGUI.
    public static class GUI
    {
        static Color mColor = Color.white;
        internal static List<string> mDraws = new List<string>();

        public static Color color { get { return mColor; } set { mColor = value; } }
        public static Color backgroundColor = Color.white;
        public static Color contentColor = Color.white;
        public static GUISkin skin { get; set; }
        public static int depth;
        public static bool enabled = true;
        public static bool changed;
        public static Matrix4x4 matrix = Matrix4x4.identity;

        internal static void Reset()
        {
            mColor = Color.white;
            backgroundColor = Color.white;
            contentColor = Color.white;
            skin = null;
            depth = 0;
            enabled = true;
            mDraws = new List<string>();
        }

        static void Record(string line)
        {
            mDraws.Add(line);
        }

        internal static string Quote(string text)
        {
            return "\"" + (text ?? "") + "\"";
        }

        internal static string TexName(Texture t)
        {
            if (t is null)
                return "null";
            return t.name.Length == 0 ? "(unnamed)" : t.name;
        }

        static bool Clicked(Rect position)
        {
            if (!Input.mHasClick || !position.Contains(Input.mClick))
                return false;
            Input.mHasClick = false;    // only the first button holding the point
            return true;
        }

        public static void Label(Rect position, string text)
        {
            Record("Label " + position + " " + Quote(text));
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Label(position, text);
        }

        public static void Label(Rect position, Texture image)
        {
            Record("Label " + position + " " + TexName(image));
        }

        public static void Label(Rect position, Texture image, GUIStyle style)
        {
            Label(position, image);
        }

        public static void Label(Rect position, GUIContent content)
        {
            Label(position, content?.text);
        }

        public static void Label(Rect position, GUIContent content, GUIStyle style)
        {
            Label(position, content?.text);
        }

        public static void Box(Rect position, string text)
        {
            Record("Box " + position + " " + Quote(text));
        }

        public static void Box(Rect position, string text, GUIStyle style)
        {
            Box(position, text);
        }

        public static bool Button(Rect position, string text)
        {
            Record("Button " + position + " " + Quote(text));
            return Clicked(position);
        }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            return Button(position, text);
        }

        public static bool Button(Rect position, Texture image)
        {
            Record("Button " + position + " " + TexName(image));
            return Clicked(position);
        }

        public static bool Button(Rect position, Texture image, GUIStyle style)
        {
            return Button(position, image);
        }

        public static bool Button(Rect position, GUIContent content)
        {
            return content?.image is null ? Button(position, content?.text) : Button(position, content.image);
        }

        public static bool Button(Rect position, GUIContent content, GUIStyle style)
        {
            return Button(position, content);
        }

        public static void DrawTexture(Rect position, Texture image)
        {
            Record("Texture " + position + " " + TexName(image));
        }

        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode)
        {
            DrawTexture(position, image);
        }

        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend)
        {
            DrawTexture(position, image);
        }

        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
        {
            DrawTexture(position, image);
        }

        public static string TextField(Rect position, string text)
        {
            Record("TextField " + position + " " + Quote(text));
            return text;
        }

        public static string TextField(Rect position, string text, GUIStyle style)
        {
            return TextField(position, text);
        }
    }

    public struct Matrix4x4
    {
        public static Matrix4x4 identity { get { return new Matrix4x4(); } }
    }
}
