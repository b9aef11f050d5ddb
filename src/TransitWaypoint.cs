/*
 * Places a character at this waypoint's position and facing; for the player, it also resets the
 * camera angle.
 */
using UnityEngine;

public class TransitWaypoint : MonoBehaviour {
    public void TransitCharacterTo(GameObject character) {
        character.transform.position = transform.position;
        character.transform.rotation = transform.rotation;
        if (CharacterManager.IsPC(character)) {
            Camera.main.GetComponent<HeroMouseLook>().ResetCameraAngle();
        }
    }
}
