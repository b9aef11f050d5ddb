/*
 * Runs the mind map against a freshly built scene in each test: collecting clues by ID, placing
 * them in slots directly or by ID, spending intuition, and dragging clues on the open screen. Each
 * test calls Play.Start, reads the map from the GUI object, and checks how placing and removing
 * clues move solvedClues, unSolvedClues and intuitionLeft together.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MindMapTests {
    [Fact]
    public void CollectClueByID_MatchesIdsWithoutCaseOnceAndLogsAMissingOne() {
        Play.Start();
        MindMap map = Play.Map();
        // The upper-case ID and the exact ID both resolve to whalesVision, and the second call
        // adds nothing, so the list keeps one entry and one unsolved clue.
        map.CollectClueByID("WHALESVISION");
        map.CollectClueByID("whalesVision");
        Assert.Equal("whalesVision", map.collectedClues.Single().ID);
        Assert.Equal(1, map.unSolvedClues);
        Assert.Contains("Couldn't collect clue with id: nothing", Play.Output(() => map.CollectClueByID("nothing")));
        Assert.Single(map.collectedClues);
    }

    [Fact]
    public void AddClueToSlot_RewardsTheRightSlotCappedAtOneChargesAWrongOneAndRefundsADisconnect() {
        Play.Start();
        MindMap map = Play.Map();
        Clue whales = map.GetClueWithID("whalesVision");
        Clue pier = map.GetClueWithID("pierVision");
        map.CollectClue(whales);
        map.CollectClue(pier);
        // A right placement leaves intuitionLeft at exactly 1.0, moves the clue from unsolved to
        // solved, and marks it solved under a differently cased ID.
        map.AddClueToSlot(whales, Slot(map, "whalesVision"));
        Assert.Equal(1.0f, map.intuitionLeft);
        Assert.Equal(1, map.solvedClues);
        Assert.Equal(1, map.unSolvedClues);
        Assert.Equal(1, map.GetClueSolved("WhalesVision"));

        // A wrong placement costs 0.1 (1.0 to 0.9) and counts nothing as solved. The later
        // disconnect gives back half of that, 0.05, and clears both ends of the link.
        map.AddClueToSlot(pier, Slot(map, "fullMoonVision"));
        Assert.Equal(0.9f, map.intuitionLeft, 3);
        Assert.Equal(1, map.solvedClues);
        Assert.Equal(0, map.GetClueSolved("pierVision"));

        map.DisconnectClue(pier);
        Assert.Equal(0.95f, map.intuitionLeft, 3);
        Assert.Null(Slot(map, "fullMoonVision").currentClue);
        Assert.Null(pier.currentSlot);

        // Taking the solved clue out and putting it back must not count it twice, so solved and
        // unsolved stay at one each.
        map.DisconnectClue(whales);
        map.AddClueToSlot(whales, Slot(map, "whalesVision"));
        Assert.Equal(1, map.solvedClues);
        Assert.Equal(1, map.unSolvedClues);
    }

    [Fact]
    public void AddClueToSlotByID_LocksTheClueInItsSlotWithoutChangingIntuition() {
        Play.Start();
        MindMap map = Play.Map();
        map.intuitionLeft = 0.5f;
        map.CollectClueByID("sackVision");
        map.AddClueToSlotByID("sackVision");
        Clue sack = map.GetClueWithID("sackVision");
        Assert.False(sack.isMovable);
        // Placing by ID snaps the clue 15 units right and down from the slot's corner, which is
        // the same offset a drag onto a slot uses.
        Assert.Equal(Slot(map, "sackVision").position + new Vector2(15, 15), sack.Position);
        Assert.Equal(0.5f, map.intuitionLeft);
        Assert.Equal(1, map.solvedClues);
        Assert.Equal(0, map.unSolvedClues);
    }

    [Fact]
    public void IntuitionUsed_TakesATenthDownToZero() {
        Play.Start();
        MindMap map = Play.Map();
        // With 0.05 left, a use of 0.1 would go negative, so the value stops at zero and intuition
        // can no longer be used.
        map.intuitionLeft = 0.05f;
        map.IntuitionUsed();
        Assert.Equal(0, map.intuitionLeft);
        Assert.False(map.CanUseIntuition());
    }

    [Fact]
    public void Screen_OpensOnceUnlockedAndPlacesDraggedCluesOnSlots() {
        Play.Start();
        ColdGUI gui = Play.Get<ColdGUI>("Cold Blood GUI");
        MindMap map = Play.Map();
        map.CollectClueByID("whalesVision");
        map.CollectClueByID("pierVision");
        // Releasing M does nothing while mindMapAvailable is false. After unlocking, the same key
        // opens the screen and plays its sound.
        Input.ReleaseKey(KeyCode.M);
        Play.Frames(1);
        Assert.True(gui.MindMapClosed());
        gui.mindMapAvailable = true;
        Input.ReleaseKey(KeyCode.M);
        Assert.Contains("Sound: mindMapOpened", Play.Frames(1));
        Assert.Contains("(100, 100, 80x80) [6]", Play.Shown());

        map.intuitionLeft = 0.5f;
        Clue whales = map.GetClueWithID("whalesVision");
        Clue pier = map.GetClueWithID("pierVision");
        whales.Position = new Vector2(200, 250);
        pier.Position = new Vector2(300, 250);
        // Starting from 0.5, a right drop adds 0.1 and changes the slot texture. A wrong drop then
        // takes 0.1 back, and a drop off every slot refunds 0.05.
        Assert.Contains("cluePlacedCorrectly", Drag(whales, Slot(map, "whalesVision").position + new Vector2(20, 10)));
        Assert.Equal(0.6f, map.intuitionLeft, 3);
        Assert.Equal("8", Slot(map, "whalesVision").currentTex.name);
        Assert.Equal(Slot(map, "whalesVision").position + new Vector2(15, 15), whales.Position);

        Assert.Contains("cluePlacedIncorrectly", Drag(pier, Slot(map, "fullMoonVision").position));
        Assert.Equal(0.5f, map.intuitionLeft, 3);
        Assert.Equal("10", Slot(map, "fullMoonVision").currentTex.name);

        Drag(pier, new Vector2(400, 250));
        Assert.Equal(0.55f, map.intuitionLeft, 3);
        Assert.Equal("9", Slot(map, "fullMoonVision").currentTex.name);
        Assert.Null(pier.currentSlot);
    }

    static Slot Slot(MindMap map, string id) {
        return map.slots.Find(s => s.ID == id);
    }

    static string Drag(Clue clue, Vector2 to) {
        // GUI positions count y downward from the top and mouse positions count upward from the
        // bottom, hence Screen.height minus y. The extra pixel puts the cursor just inside the
        // clue's corner. Press, move and release take one frame each, and only the release frame's
        // output is returned.
        Input.mousePosition = new Vector3(clue.Position.x + 1, Screen.height - clue.Position.y - 1, 0);
        Input.SetMouseButton(true);
        Play.Frames(1);
        Input.mousePosition = new Vector3(to.x + 1, Screen.height - to.y - 1, 0);
        Play.Frames(1);
        Input.SetMouseButton(false);
        return Play.Frames(1);
    }
}
