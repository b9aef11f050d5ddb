// Stand-in for the Unity engine: the camera, with a plain perspective projection.
namespace UnityEngine {
    public class Camera : Behaviour {
        public float fieldOfView = 60;

        /// <summary>
        /// Unlike Unity's, this ignores whether the Camera component is enabled.
        /// </summary>
        public static Camera main {
            get {
                GameObject go = GameObject.all.Find(g => g.active && g.tag == "MainCamera");
                return go ? go.GetComponent<Camera>() : null;
            }
        }

        public Vector3 WorldToScreenPoint(Vector3 position) {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float scale = Screen.height / 2f / Mathf.Tan(fieldOfView / 2 * Mathf.Deg2Rad) / local.z;
            return new Vector3(Screen.width / 2f + local.x * scale, Screen.height / 2f + local.y * scale, local.z);
        }
    }
}
