// Stand-in for the Unity engine (not Unity's code): immediate-mode GUI, recorded instead of drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ScaleMode { StretchToFill = 0, ScaleAndCrop = 1, ScaleToFit = 2 }

    // A style only carries settings; a string converts to a style of that name.
    public class GUIStyle
    {
        public string name = "";

        public GUIStyle()
        {
        }

        public static implicit operator GUIStyle(string str)
        {
            return new GUIStyle { name = str ?? "" };
        }
    }

    public class GUISkin : Object
    {
    }

    // Rule 11: each draw becomes one line of the record; a host click makes the first
    // button holding the point return true during the next OnGUI.
    public static class GUI
    {
        static Color mColor = Color.white;
        internal static List<string> mDraws = new List<string>();

        public static Color color { get { return mColor; } set { mColor = value; } }
        public static GUISkin skin { get; set; }

        internal static void Reset()
        {
            mColor = Color.white;
            skin = null;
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

        public static bool Button(Rect position, string text)
        {
            Record("Button " + position + " " + Quote(text));
            return Clicked(position);
        }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            return Button(position, text);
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
    }
}
