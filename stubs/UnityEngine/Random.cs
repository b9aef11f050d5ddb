// Stand-in for the Unity engine: random numbers.
namespace UnityEngine {
    public static class Random {
        static System.Random generator = new System.Random();

        public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
    }
}
