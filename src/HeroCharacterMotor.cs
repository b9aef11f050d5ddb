using UnityEngine;

/// <summary>
/// Walks the hero through his CharacterController in the desired direction, local to him, and
/// turns him the way he walks.
/// </summary>
public class HeroCharacterMotor : MonoBehaviour {
    public Vector3 desiredMovementDirection;
    public float walkingSpeed = 2.0f;
    CharacterController controller;

    void Start() {
        controller = GetComponent<CharacterController>();
    }

    void Update() {
        Vector3 direction = transform.rotation * desiredMovementDirection;
        direction.y = 0;
        direction = direction.normalized * desiredMovementDirection.magnitude;
        if (direction.magnitude > 0.0f) {
            controller.Move(direction * walkingSpeed * Time.deltaTime);
            transform.rotation = Quaternion.LookRotation(direction, Vector3.up);
        }
    }

    public void StopPC() {
        desiredMovementDirection = Vector3.zero;
    }
}
