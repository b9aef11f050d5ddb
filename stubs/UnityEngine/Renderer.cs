// Stand-in for the Unity engine: what draws an object, here only its material.
namespace UnityEngine {
    public class Renderer : Component {
        public Material material;
    }
}
