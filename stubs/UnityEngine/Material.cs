// Stand-in for the Unity engine: a material, known by its name.
namespace UnityEngine {
    public class Material : Object {
    }
}
