// Stand-in for the Unity engine: input, from the state the host sets before a frame.
using System;
using System.Collections.Generic;

namespace UnityEngine {
    public static class Input {
        static Dictionary<string, float> axes = new Dictionary<string, float>();
        static HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
        static bool buttonHeld;
        static bool buttonDown;
        static bool buttonUp;

        public static Vector3 mousePosition { get; set; }

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;

        public static bool GetKeyUp(KeyCode key) => keysUp.Contains(key);

        public static bool GetMouseButtonDown(int button) => button == 0 && buttonDown;

        public static bool GetMouseButtonUp(int button) => button == 0 && buttonUp;

        // The host's part: axes stay held, a key is released and a button pressed or released for
        // the next frame.
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        public static void ReleaseKey(KeyCode key) => keysUp.Add(key);

        public static void SetMouseButton(bool pressed) {
            buttonDown |= pressed && !buttonHeld;
            buttonUp |= !pressed && buttonHeld;
            buttonHeld = pressed;
        }

        internal static void EndFrame() {
            keysUp.Clear();
            buttonDown = buttonUp = false;
        }

        internal static void Reset() {
            axes.Clear();
            EndFrame();
            buttonHeld = false;
            mousePosition = Vector3.zero;
        }
    }
}
