using UnityEngine;

/// <summary>
/// Plays a dialogue: pauses the game, stops the hero, has the camera frame the speakers, shows the
/// dialogue's box and, once the player clicks it away, gives the camera back and unpauses.
/// </summary>
public class StartDialogueAction : Action {
    GameObject actor;
    GameObject other;
    string dialogueName;
    HeroMouseLook mouseLook;
    ColdGUI coldG;
    bool started;
    bool shown;

    public StartDialogueAction(GameObject actor, GameObject other, string dialogueName, string startLine) {
        this.actor = actor;
        this.other = other;
        this.dialogueName = dialogueName;
    }

    public bool Run() {
        if (!started) {
            Pause.SetPaused(true);
            CharacterManager.GetPC().GetComponent<HeroMovementController>().StopPC();
            mouseLook = Camera.main.GetComponent<HeroMouseLook>();
            if (other != null) {
                mouseLook.RequestViewForDialogue(actor, other);
            } else {
                mouseLook.RequestViewForDialogue(actor);
            }
            coldG = GameObject.Find("Cold Blood GUI").GetComponent<ColdGUI>();
            started = true;
        } else if (!shown) {
            if (mouseLook.CameraReadyForDialogue()) {
                coldG.DrawHelpDialog(dialogueName);
                shown = true;
            }
        } else if (!coldG.HelpDialogShowing()) {
            mouseLook.ReleaseCamera();
            Pause.SetPaused(false);
            GameTime.firstDiscussionOver = true;
            return true;
        }
        return false;
    }
}
