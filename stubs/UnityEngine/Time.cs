// Stand-in for the Unity engine: time, advanced by the host one frame at a time, not read from the clock.
namespace UnityEngine {
    public static class Time {
        public const float frameLength = 0.05f;

        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static float timeScale = 1;

        internal static void Advance() {
            deltaTime = frameLength * timeScale;
            time += deltaTime;
            realtimeSinceStartup += frameLength;
        }

        internal static void Reset() {
            deltaTime = time = realtimeSinceStartup = 0;
            timeScale = 1;
        }
    }
}
