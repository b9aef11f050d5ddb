// Stand-in for the Unity engine: layer names, as the project's settings name them.
using System;

namespace UnityEngine {
    public struct LayerMask {
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Character" };

        public static int NameToLayer(string layerName) => Array.IndexOf(names, layerName);
    }
}
