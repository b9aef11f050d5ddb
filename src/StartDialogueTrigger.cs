/*
 * Lets the player start talking to the NPC that is this trigger's parent. Highlight only flips a
 * flag. OnGUI shows a prompt above the NPC, and Activate hands the PC a PCStartDialogueAction.
 * Both happen only after CanBeActivated has armed the trigger and the NPC's ActionRunner allows
 * dialogue.
 */
using UnityEngine;

public class StartDialogueTrigger : AbstractInteractionTrigger {

    private bool canBeActivated;
    private ActionRunner runner;

    public StartDialogueTrigger() {
    }

    public override void CustomStart() {
        // The trigger must be a child of the NPC; its parent supplies the name, the screen
        // position and the ActionRunner.
        attachedGO = transform.parent.gameObject;
        runner = attachedGO.GetComponent<ActionRunner>() ;
    }

    void OnGUI() {
        if (canBeActivated && objectHighlighted && !Pause.IsPaused() && CanStartDialogue()) {
            GUI.Label(new Rect(ScreenX() - 30, ScreenY() - 60, 100, 100), "Left-click to talk to " + attachedGO.name);
        }
    }

    public override void Highlight() {
        objectHighlighted = true;
    }

    public override void Lowlight() {
        objectHighlighted = false;
    }

    public override void Activate() {
        if (canBeActivated && CanStartDialogue()) {
            GameObject pc=CharacterManager.GetPC();
            PCStartDialogueAction action = new PCStartDialogueAction(pc, attachedGO, attachedGO.name);
            pc.GetComponent<ActionRunner>().ResetRoutine(action, false);
        }
    }

    /// <summary>
    /// Hides the base ScreenY so the prompt sits 1.5 units above the NPC's origin, or 0.9 for
    /// Annabelle. With no NPC, it returns the top edge.
    /// </summary>
    protected float ScreenY() {
        if (attachedGO != null) {
            Vector3 offset=new Vector3(0,1.5f,0);
            if (attachedGO.name == "Annabelle") {
                offset = new Vector3(0,0.9f,0);
            }
            return Screen.height - Camera.main.WorldToScreenPoint(attachedGO.transform.position+offset).y;
        } else
            return 0;
    }

    public void CanBeActivated() {
        canBeActivated = true;
    }

    public override bool CanBeRemoved()
    {
        return false;
    }

    private bool CanStartDialogue(){
        return runner.CanStartDialogue(true);
    }
}
