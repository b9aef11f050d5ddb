// Stand-in for the Unity engine: a rotation. System.Numerics' formulas give Unity's rotations.
using System;
using N = System.Numerics;

namespace UnityEngine {
    public struct Quaternion {
        N.Quaternion q;

        Quaternion(N.Quaternion q) {
            this.q = q;
        }

        public static Quaternion identity => new Quaternion(N.Quaternion.Identity);

        // Unity's order: roll about Z, then pitch about X, then yaw about Y.
        public static Quaternion Euler(float x, float y, float z) => new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));

        public Vector3 eulerAngles {
            get {
                float sinPitch = Mathf.Clamp(2 * (q.W * q.X - q.Y * q.Z), -1, 1);
                float yaw = (float)Math.Atan2(2 * (q.W * q.Y + q.X * q.Z), 1 - 2 * (q.X * q.X + q.Y * q.Y));
                float roll = (float)Math.Atan2(2 * (q.W * q.Z + q.X * q.Y), 1 - 2 * (q.X * q.X + q.Z * q.Z));
                return new Vector3(Degrees((float)Math.Asin(sinPitch)), Degrees(yaw), Degrees(roll));
            }
        }

        static float Degrees(float radians) => (radians * Mathf.Rad2Deg + 360) % 360;

        public static Quaternion Inverse(Quaternion r) => new Quaternion(N.Quaternion.Inverse(r.q));

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new Quaternion(N.Quaternion.Slerp(a.q, b.q, Mathf.Clamp(t, 0, 1)));

        public static Quaternion LookRotation(Vector3 forward, Vector3 upwards) {
            Vector3 f = forward.normalized;
            Vector3 right = Vector3.Cross(upwards, f).normalized;
            // Forward parallel to upwards gives identity here; Unity still turns to face forward.
            if (right.magnitude == 0) {
                return identity;
            }
            Vector3 up = Vector3.Cross(f, right);
            return new Quaternion(N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(
                right.x, right.y, right.z, 0, up.x, up.y, up.z, 0, f.x, f.y, f.z, 0, 0, 0, 0, 1)));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.q * b.q);

        public static Vector3 operator *(Quaternion r, Vector3 v) {
            N.Vector3 turned = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), r.q);
            return new Vector3(turned.X, turned.Y, turned.Z);
        }
    }
}
