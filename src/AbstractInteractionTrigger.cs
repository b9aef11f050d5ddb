/*
 * Base class for objects the player can interact with. Start finds the HeroMouseLook on the main
 * camera, then calls the subclass's CustomStart, so subclass setup can rely on that reference.
 * When the player's controller enters or leaves the trigger, the trigger reports itself to that
 * script, and leaving also lowlights it. ScreenX and ScreenY turn attachedGO's world position into
 * GUI coordinates.
 */
using UnityEngine;

public abstract class AbstractInteractionTrigger : MonoBehaviour {
    public GameObject attachedGO { get; set; }
    public bool objectHighlighted { get; set; }
    protected HeroMouseLook mouseLookScript;

    public abstract void Activate();
    public abstract void Highlight();
    public abstract void Lowlight();
    public abstract void CustomStart();
    public abstract bool CanBeRemoved();
    // Use this for initialization
    public void Start() {
        mouseLookScript = Camera.main.GetComponent<HeroMouseLook>();
        if (!mouseLookScript) {
            Debug.LogError("AbstractInteractionTrigger.Start(): mouseLookScript is null.");
        }
        CustomStart();
    }

    bool ColliderIsPC(Collider collider) {
        // Only a CharacterController on an object named "Ivan" counts; any other collider entering
        // the volume is ignored.
        return collider is CharacterController && collider.gameObject.name == "Ivan";
    }

    public void OnTriggerEnter(Collider other) {
        if (ColliderIsPC(other)) {
            mouseLookScript.TriggerEntered(this);
        }
    }

    public void OnTriggerExit(Collider other) {
        if (ColliderIsPC(other)) {
            mouseLookScript.TriggerExited(this);
            Lowlight();
        }
    }

    protected float ScreenX() {
        if (attachedGO != null)
            return Camera.main.WorldToScreenPoint(attachedGO.transform.position).x;
        else
            return Screen.width / 2f;
    }

    protected float ScreenY() {
        // WorldToScreenPoint measures y from the bottom and GUI measures it from the top, so y is
        // flipped. With no attachedGO, the point is the bottom edge, and ScreenX gives the
        // horizontal centre.
        if (attachedGO != null)
            return Screen.height - Camera.main.WorldToScreenPoint(attachedGO.transform.position).y;
        else
            return Screen.height;
    }
}
