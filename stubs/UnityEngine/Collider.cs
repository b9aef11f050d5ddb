// Stand-in for the Unity engine: every collider is an axis-aligned box around its transform.
namespace UnityEngine {
    public class Collider : Component {
        public bool isTrigger;
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        internal Vector3 min => transform.position + center - size / 2;
        internal Vector3 max => transform.position + center + size / 2;

        internal bool Overlaps(Collider other) {
            for (int i = 0; i < 3; i++) {
                if (min[i] >= other.max[i] || other.min[i] >= max[i]) {
                    return false;
                }
            }
            return true;
        }
    }
}
