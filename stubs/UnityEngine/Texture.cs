// Stand-in for the Unity engine: a texture's size.
namespace UnityEngine {
    public class Texture : Object {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }
}
