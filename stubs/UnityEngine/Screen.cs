// Stand-in for the Unity engine: the screen's size, set by the host.
namespace UnityEngine {
    public static class Screen {
        public static int width = 800;
        public static int height = 600;
    }
}
