// A plain stand-in for the Unity engine (4.x API): the screen, touches and keys, GUI textures and
// texts, and the immediate-mode GUI, whose draws are recorded instead of rendered.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; private set; } = 1024;
        public static int height { get; private set; } = 768;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode { Escape = 27, G = 103, P = 112 }

    // Positions in pixels from the bottom-left of the screen.
    public struct Touch
    {
        public Vector2 position, deltaPosition;
        public TouchPhase phase;
    }

    // Fed by the host for each frame; a key is down for the one frame it is pressed in.
    public static class Input
    {
        internal static KeyCode[] keys = new KeyCode[0];
        public static Touch[] touches { get; internal set; } = new Touch[0];
        public static int touchCount => touches.Length;
        public static bool GetKey(KeyCode key) => keys.Contains(key);
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
    }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class Font : Object { }

    public class GUIStyle
    {
        public string name;
        public int fontSize;
    }

    public class GUISkin : Object
    {
        public Font font;
        public GUIStyle button = new GUIStyle { name = "button" };
        public GUIStyle label = new GUIStyle { name = "label" };
    }

    // Its pixel rect on the screen is pixelInset, from the bottom-left.
    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Rect pixelInset;
        public bool HitTest(Vector2 screenPosition) => pixelInset.Contains(screenPosition);
    }

    public class GUIText : Behaviour
    {
        public string text;
    }

    // GUI rects run from the top-left. Each draw of the frame is kept in Host.drawn with its rect
    // on the screen; a button is pressed in the frame in which a touch ends inside that rect.
    public static class GUI
    {
        static readonly GUISkin defaultSkin = new GUISkin();
        static GUISkin current = defaultSkin;

        public static Matrix4x4 matrix = Matrix4x4.identity;
        public static GUISkin skin { get => current; set => current = value ?? defaultSkin; }

        static Rect Draw(string kind, Rect position, string text, string what)
        {
            var a = matrix.MultiplyPoint(new Vector3(position.x, position.y, 0));
            var b = matrix.MultiplyPoint(new Vector3(position.x + position.width, position.y + position.height, 0));
            var onScreen = new Rect(a.x, a.y, b.x - a.x, b.y - a.y);
            Host.drawn.Add($"{kind} {(string.IsNullOrEmpty(text) ? what ?? "-" : "\"" + text + "\"")} {onScreen}");
            return onScreen;
        }

        public static void Box(Rect position, string text, GUIStyle style) => Draw("Box", position, text, style?.name);

        public static void Label(Rect position, string text, GUIStyle style) => Draw("Label", position, text, style?.name);

        public static void Label(Rect position, string text) => Label(position, text, skin.label);

        public static void DrawTexture(Rect position, Texture image) => Draw("Texture", position, null, image?.name);

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            var onScreen = Draw("Button", position, text, style?.name);
            return Input.touches.Any(t => t.phase == TouchPhase.Ended && onScreen.Contains(new Vector2(t.position.x, Screen.height - t.position.y)));
        }
    }
}
