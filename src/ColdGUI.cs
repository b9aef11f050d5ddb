/*
 * Update toggles the mind map on each release of mindMapKey once mindMapAvailable is set. OnGUI
 * draws the open map and handles dragging: a press grabs the topmost movable clue under the mouse,
 * which then follows the cursor. On release, DropClue snaps the clue to the nearest free slot in
 * range and marks that slot right or wrong. OnGUI then shows the help dialogue until a left-button
 * release, or else the game-over line. The drag and nearest-slot state lives on the MindMap.
 */
using System;
using UnityEngine;

/// <summary>
/// The game's screen: the dialogue box, the game-over line and the mind map, where the player
/// drags collected clues onto their slots.
/// </summary>
public class ColdGUI : MonoBehaviour {
    public bool mindMapAvailable;
    public KeyCode mindMapKey = KeyCode.M;

    MindMap mindMap;
    bool mindMapOpen;
    string helpDialog;
    Vector2 dragOffset;
    // Where a clue rests inside its slot, as MindMap.AddClueToSlotByID places it.
    Vector2 slotInset = new Vector2(15, 15);

    void Awake() {
        mindMap = new MindMap();
    }

    void Update() {
        if (mindMapAvailable && Input.GetKeyUp(mindMapKey)) {
            mindMapOpen = !mindMapOpen;
            if (mindMapOpen) {
                Sounds().PlayMindMapOpened();
            }
        }
    }

    void OnGUI() {
        if (mindMapOpen) {
            DrawMindMap();
        }
        // The box closes here, after every Update, so the closing click reaches no other script.
        if (helpDialog != null) {
            GUI.Label(new Rect(Screen.width / 2f - 200, Screen.height - 120, 400, 100), helpDialog);
            if (Input.GetMouseButtonUp(0)) {
                helpDialog = null;
            }
        } else if (GameTime.gameOver && !DialogueRunning()) {
            Pause.SetPaused(true);
            GUI.Label(new Rect(Screen.width / 2f - 50, Screen.height / 2f, 100, 20), "Game over");
        }
    }

    public MindMap GetMindMap() {
        return mindMap;
    }

    public bool MindMapClosed() {
        return !mindMapOpen;
    }

    public void DrawHelpDialog(string name) {
        helpDialog = name;
    }

    public bool HelpDialogShowing() {
        return helpDialog != null;
    }

    void DrawMindMap() {
        foreach (Slot slot in mindMap.slots) {
            GUI.Label(new Rect(slot.position.x, slot.position.y, slot.currentTex.width, slot.currentTex.height), slot.currentTex);
        }
        foreach (Clue clue in mindMap.collectedClues) {
            GUI.Label(ClueRect(clue), clue.texture);
        }

        // Input's y counts up from the bottom and GUI's counts down from the top, so it is flipped
        // to compare with the clue rects.
        Vector2 mouse = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
        if (Input.GetMouseButtonDown(0)) {
            // FindLast picks the clue drawn last, which lies on top where clues overlap.
            mindMap.lastDragged = mindMap.collectedClues.FindLast(c => c.isMovable && ClueRect(c).Contains(mouse));
            if (mindMap.lastDragged != null) {
                // Keeps the grab point under the cursor: a clue at (100, 50) grabbed at (110, 60)
                // keeps an offset of (10, 10).
                dragOffset = mouse - mindMap.lastDragged.Position;
            }
        }
        if (mindMap.lastDragged != null) {
            mindMap.lastDragged.Position = mouse - dragOffset;
            if (Input.GetMouseButtonUp(0)) {
                DropClue(mindMap.lastDragged);
                mindMap.lastDragged = null;
            }
        }
    }

    Rect ClueRect(Clue clue) {
        return new Rect(clue.Position.x, clue.Position.y, clue.texture.width, clue.texture.height);
    }

    /// <summary>
    /// A clue dropped within proximityDistance of a free slot is placed there; one dragged out of
    /// its slot is disconnected.
    /// </summary>
    void DropClue(Clue clue) {
        mindMap.nearestSlot = null;
        mindMap.nearestDistance = float.MaxValue;
        foreach (Slot slot in mindMap.slots) {
            float distance = Vector2.Distance(clue.Position, slot.position + slotInset);
            // Only free slots and the slot already holding this clue compete, so a clue never
            // lands on another clue's slot.
            if ((slot.currentClue == null || slot.currentClue == clue) && distance < mindMap.nearestDistance) {
                mindMap.nearestSlot = slot;
                mindMap.nearestDistance = distance;
            }
        }
        Slot target = mindMap.nearestDistance <= mindMap.proximityDistance ? mindMap.nearestSlot : null;
        Slot oldSlot = clue.currentSlot;
        // A clue dropped back on its own slot keeps that slot and only snaps back into place.
        if (oldSlot != null && oldSlot != target) {
            mindMap.DisconnectClue(clue);
            oldSlot.currentTex = oldSlot.normalTex;
        }
        if (target != null && target != oldSlot) {
            mindMap.AddClueToSlot(clue, target);
            if (target.correctClue == clue) {
                target.currentTex = target.correctTex;
                Sounds().PlayCluePlacedCorrectly();
            } else {
                target.currentTex = target.wrongTex;
                Sounds().PlayCluePlacedIncorrectly();
            }
        }
        if (target != null) {
            // Snaps the clue into the slot: a slot at (200, 100) puts it at (215, 115). A clue
            // dropped out of range stays where it was released.
            clue.Position = target.position + slotInset;
        }
    }

    bool DialogueRunning() {
        return Array.Exists((ActionRunner[])FindObjectsOfType(typeof(ActionRunner)), runner => !runner.CanStartDialogue(true));
    }

    SoundContainer Sounds() {
        return GameObject.Find("Sounds").GetComponent<SoundContainer>();
    }
}
