// Stand-in for the Unity engine: assets from the output's Resources folder; a missing one is null.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
    public static class Resources {
        static Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path) {
            if (loaded.TryGetValue(path, out Object asset)) {
                return asset;
            }
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (File.Exists(file + ".png")) {
                asset = new Texture2D(File.ReadAllBytes(file + ".png"));
            } else if (File.Exists(file + ".mat")) {
                asset = new Material();
            } else if (File.Exists(file + ".xml") || File.Exists(file + ".txt")) {
                // Only .xml and .txt become text here; Unity also imports files such as .json and
                // .bytes as a TextAsset.
                asset = new TextAsset { text = File.ReadAllText(File.Exists(file + ".xml") ? file + ".xml" : file + ".txt") };
            }
            if (asset) {
                asset.name = Path.GetFileName(path);
            }
            return loaded[path] = asset;
        }

        public static Object Load(string path, Type systemTypeInstance) {
            Object asset = Load(path);
            return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
        }
    }
}
