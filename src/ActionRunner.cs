using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs an actor's actions one at a time, each frame until done, also while the game is paused.
/// </summary>
public class ActionRunner : MonoBehaviour {
    Action current;
    List<Action> queued = new List<Action>();

    void Update() {
        if (current != null && current.Run()) {
            current = null;
            if (queued.Count > 0) {
                current = queued[0];
                queued.RemoveAt(0);
            }
        }
    }

    /// <summary>
    /// True starts the action now in place of the current one; false queues it behind it.
    /// </summary>
    public void ResetRoutine(Action action, bool now) {
        if (now || current == null) {
            current = action;
        } else {
            queued.Add(action);
        }
    }

    public bool CanStartDialogue(bool countQueued) {
        return !(current is StartDialogueAction) && !(countQueued && queued.Exists(a => a is StartDialogueAction));
    }
}
