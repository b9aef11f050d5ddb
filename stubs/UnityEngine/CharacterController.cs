// Stand-in for the Unity engine: a character's collider that solid colliders stop.
namespace UnityEngine {
    public class CharacterController : Collider {
        public void Move(Vector3 motion) {
            Vector3 start = transform.position;
            transform.position = start + motion;
            if (Physics.Blocks(this)) {
                transform.position = start;
            }
        }
    }
}
