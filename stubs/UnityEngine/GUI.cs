// Stand-in for the Unity engine: GUI labels, recorded for the frame so the host can print the screen.
using System.Collections.Generic;

namespace UnityEngine {
    public static class GUI {
        public static List<string> drawn { get; } = new List<string>();

        public static void Label(Rect position, string text) => drawn.Add(position + " " + text);

        public static void Label(Rect position, Texture image) => drawn.Add(position + " [" + (image ? image.name : "no texture") + "]");
    }
}
