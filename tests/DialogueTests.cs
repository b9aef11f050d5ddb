/*
 * Runs the game frame by frame through the Play helper and checks dialogue: clicking the
 * highlighted NPC, a scripted StartDialogueAction, and how ActionRunner.ResetRoutine queues or
 * replaces actions. Input is set between frames. Each frame is 0.05 s of host time. Pause.IsPaused
 * and CanStartDialogue show whether a dialogue is running.
 */
using UnityEngine;
using Xunit;

public class DialogueTests {
    [Fact]
    public void Talk_AClickOnTheHighlightedNpcStartsThePlayersDialogueOnce() {
        Play.Start();
        Play.Put("Ivan", 0, 7.8f);
        Play.Frames(2);
        Assert.Contains("Left-click to talk to Conrad", Play.Shown());
        Play.Click();
        Play.Frames(2);
        Assert.True(Pause.IsPaused());
        // This matches only a label whose text begins with Conrad, because GUI.Label records the
        // Rect as "(x, y, wxh)", then a space, then the text.
        Assert.Contains(") Conrad", Play.Shown());
        Assert.DoesNotContain("Left-click", Play.Shown());

        Play.Click();
        Play.Frames(5);
        Assert.False(Pause.IsPaused());
        Assert.True(GameTime.firstDiscussionOver);
        Assert.DoesNotContain(") Conrad", Play.Shown());
        Assert.True(Play.Get<ActionRunner>("Ivan").CanStartDialogue(true));
    }

    [Fact]
    public void Dialogue_PausesStopsIvanFramesBothSpeakersAndEndsOnAClick() {
        Play.Start();
        GameObject conrad = Play.Find("Conrad");
        GameObject pooka = Play.Find("Pookahatha");
        ActionRunner runner = conrad.GetComponent<ActionRunner>();
        Input.SetAxis("PC Forward Backward", 1);
        Play.Frames(2);
        runner.ResetRoutine(new StartDialogueAction(conrad, pooka, "Conrad: pillaccident", string.Empty), true);
        Play.Frames(3);
        Assert.True(Pause.IsPaused());
        // The forward axis set earlier stays held, so a zero direction shows that the dialogue,
        // not the input, stops Ivan.
        Assert.Equal(0, Play.Get<HeroCharacterMotor>("Ivan").desiredMovementDirection.magnitude);
        // Yaw 90 turns forward (0, 0, 1) to +x and yaw 270 turns it to -x, so the speakers face
        // opposite ways along x, and the camera looks the way Conrad does.
        Assert.Equal(90, conrad.transform.eulerAngles.y, 1);
        Assert.Equal(270, pooka.transform.eulerAngles.y, 1);
        Assert.True(Camera.main.transform.forward.x > 0.9f);
        Assert.Contains("Conrad: pillaccident", Play.Shown());
        Assert.False(runner.CanStartDialogue(false));

        Play.Click();
        Play.Frames(2);
        Assert.False(Pause.IsPaused());
        Assert.True(runner.CanStartDialogue(false));
        Assert.True(Camera.main.transform.position.z < Play.Find("Ivan").transform.position.z);
    }

    [Fact]
    public void ResetRoutine_TrueReplacesTheCurrentActionAndFalseQueuesIt() {
        Play.Start();
        GameObject anna = Play.Find("Annabelle");
        ActionRunner runner = anna.GetComponent<ActionRunner>();
        runner.ResetRoutine(new StandAroundAction(anna, 1, "AnnaBed"), false);
        runner.ResetRoutine(new StandAroundAction(anna, 1, "MansionAnna"), false);
        // The first queued action is still in place after 19 frames (0.95 s) and has given way to
        // the second by frame 24 (1.2 s).
        Play.Frames(1);
        Play.AssertAt("AnnaBed", "Annabelle");
        Play.Frames(18);
        Play.AssertAt("AnnaBed", "Annabelle");
        Play.Frames(5);
        Play.AssertAt("MansionAnna", "Annabelle");

        runner.ResetRoutine(new StandAroundAction(anna, 10, "AnnaBed"), true);
        Play.Frames(1);
        runner.ResetRoutine(new StandAroundAction(anna, 10, "IvanBed"), true);
        Play.Frames(1);
        Play.AssertAt("IvanBed", "Annabelle");

        // While the dialogue is only queued behind Annabelle's current action, the check with
        // false passes and the check with true fails.
        runner.ResetRoutine(new StartDialogueAction(anna, null, "Annabelle", string.Empty), false);
        Assert.True(runner.CanStartDialogue(false));
        Assert.False(runner.CanStartDialogue(true));
    }
}
