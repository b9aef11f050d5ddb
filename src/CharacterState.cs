using UnityEngine;

/// <summary>
/// The character's animation state, such as "Idle" or "Walk".
/// </summary>
public class CharacterState : MonoBehaviour {
    public string animationState = "Idle";

    /// <summary>
    /// True only when the state changes.
    /// </summary>
    public bool SetAnimation(string name) {
        if (name == animationState) {
            return false;
        }
        animationState = name;
        return true;
    }
}
