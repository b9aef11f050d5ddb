// Stand-in for the Unity engine: a sound, known by its name.
namespace UnityEngine {
    public class AudioClip : Object {
    }
}
