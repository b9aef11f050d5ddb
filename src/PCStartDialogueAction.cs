using System;
using UnityEngine;

/// <summary>
/// A dialogue that the player starts with an NPC.
/// </summary>
public class PCStartDialogueAction : StartDialogueAction {
    public PCStartDialogueAction(GameObject pc, GameObject npc, string dialogueName) : base(pc, npc, dialogueName, String.Empty) {
    }
}
