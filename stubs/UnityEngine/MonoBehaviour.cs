// Stand-in for the Unity engine: the base of every script; the host calls its messages.
namespace UnityEngine {
    public class MonoBehaviour : Behaviour {
        internal bool awoken;
        internal bool started;
    }
}
