// Stand-in for the Unity engine: float math.
using System;

namespace UnityEngine {
    public static class Mathf {
        public const float Deg2Rad = (float)(Math.PI / 180);
        public const float Rad2Deg = (float)(180 / Math.PI);

        public static float Pow(float f, float p) => (float)Math.Pow(f, p);

        public static float Acos(float f) => (float)Math.Acos(f);

        public static float Tan(float f) => (float)Math.Tan(f);

        /// <summary>
        /// When min exceeds max this returns min; Unity returns max for a value above min.
        /// </summary>
        public static float Clamp(float value, float min, float max) => Math.Max(min, Math.Min(max, value));
    }
}
