/*
 * Plays the hero's controls through the Play helper and checks what they do. It covers walking
 * relative to the camera, the orbiting camera and its pull-in, highlighting and collecting clues
 * with E, and intuition with Space. An axis stays held until it is set again, but a released key
 * counts only for the next frame because Input.EndFrame clears it. Results are read from
 * transforms, component fields, each frame's output text and the GUI text from Play.Shown.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HeroTests {
    /// <summary>
    /// These are the clue objects that intuition highlights; when not highlighted, each one's
    /// material carries the object's own name.
    /// </summary>
    static readonly string[] clues = { "clueWhalesVision", "clueSleepingPills", "clueSleepingPillsAnnabelle" };

    [Fact]
    public void Walk_MovesIvanTheWayTheCameraLooksWithAnimationAndFootsteps() {
        Play.Start();
        Play.Get<HeroMouseLook>("Main Camera").horizontalRotation = 90;
        // One frame runs with the camera turned to 90 degrees before Ivan walks; yaw 90 turns
        // forward (0, 0, 1) into (1, 0, 0), so x grows while z stays near 0.
        Play.Frames(1);
        GameObject ivan = Play.Find("Ivan");
        Input.SetAxis("PC Forward Backward", 1);
        string output = Play.Frames(10);
        Assert.True(ivan.transform.position.x > 0.8f && System.Math.Abs(ivan.transform.position.z) < 0.001f);
        Assert.Equal(90, ivan.transform.eulerAngles.y, 1);
        Assert.Equal("Walk", ivan.GetComponent<CharacterState>().animationState);
        Assert.Contains("Ivan plays footsteps", output);
        Input.SetAxis("PC Forward Backward", 0);
        output = Play.Frames(2);
        Assert.Equal("Idle", ivan.GetComponent<CharacterState>().animationState);
        Assert.Contains("Ivan stops footsteps", output);
    }

    [Fact]
    public void Camera_TurnsAroundIvanWithPitchClampedAndFollowsHim() {
        Play.Start();
        HeroMouseLook look = Play.Get<HeroMouseLook>("Main Camera");
        Input.SetAxis("Mouse X", 1);
        Input.SetAxis("Mouse Y", 100);
        Play.Frames(5);
        // Five frames with Mouse X at 1 give 20 degrees, 4 a frame, while Mouse Y at 100 stops at
        // the upper bound of 30.
        Assert.Equal(20, look.horizontalRotation);
        Assert.Equal(30, look.verticalRotation);
        Input.SetAxis("Mouse X", 0);
        Input.SetAxis("Mouse Y", -100);
        Play.Put("Ivan", 5, 5);
        Play.Frames(1);
        Assert.Equal(-30, look.verticalRotation);
        // Pitch in the camera's rotation is the negated verticalRotation, so -30 becomes 30 here,
        // and the offset turns about Ivan at (5, 0, 5).
        Vector3 expected = new Vector3(5, 0, 5) + Quaternion.Euler(30, 20, 0) * look.cameraPositionOffset;
        Assert.True(Vector3.Distance(expected, Camera.main.transform.position) < 0.001f);
    }

    [Fact]
    public void Camera_IsPulledInFrontOfAWallBetweenIvansHeadAndIt() {
        Play.Start();
        Play.Put("Ivan", 0, -3);
        Play.Frames(10);
        float z = Camera.main.transform.position.z;
        // With Ivan at z -3, the pulled-in camera must end 0.5 to 0.9 units behind him on z.
        Assert.True(z > -3.9f && z < -3.5f, "camera at z " + z);
    }

    [Fact]
    public void Interact_HighlightsTheBestAlignedTriggerAndIgnoresEWhileTheMindMapIsOpen() {
        Play.Start();
        HeroMouseLook look = Play.Get<HeroMouseLook>("Main Camera");
        look.horizontalRotation = -110;
        Play.Put("Ivan", -8.5f, 2);
        Play.Frames(2);
        // Facing -110 degrees at (-8.5, 2), two triggers are in range, and only the best aligned
        // clue gets the Highlight material.
        Assert.Equal(2, look.activeTriggers.Count);
        Assert.Equal("Highlight", Play.Find("clueWhalesVision").renderer.material.name);
        Assert.Equal("clueSleepingPills", Play.Find("clueSleepingPills").renderer.material.name);

        Play.Get<ColdGUI>("Cold Blood GUI").mindMapAvailable = true;
        // M and E are released in separate frames because Input.EndFrame clears released keys;
        // this way the map is already open in the frame that reads E.
        Input.ReleaseKey(KeyCode.M);
        Play.Frames(1);
        Input.ReleaseKey(KeyCode.E);
        Play.Frames(1);
        Assert.Empty(Play.Map().collectedClues);

        Play.Put("Ivan", 0, 0);
        Play.Frames(1);
        Assert.Empty(look.activeTriggers);
        Assert.Equal("clueWhalesVision", Play.Find("clueWhalesVision").renderer.material.name);
    }

    [Fact]
    public void Collect_FliesTheClueToTheHudAndRemovesItsTrigger() {
        Play.Start();
        HeroMouseLook look = Play.Get<HeroMouseLook>("Main Camera");
        look.horizontalRotation = -90;
        Play.Put("Ivan", -8.5f, -1);
        Play.Frames(2);
        Input.ReleaseKey(KeyCode.E);
        // Frames returns that frame's output, so the sound appears in the frame that read E.
        Assert.Contains("Sound: clueCollected", Play.Frames(1));
        Assert.Equal("whalesVision", Play.Map().collectedClues.Single().ID);
        Assert.Contains("[30]", Play.Shown());
        // 85 frames, 4.25 s at 0.05 s each, let the clue's flight finish: its trigger object and
        // the "[30]" label are gone afterwards.
        Play.Frames(85);
        Assert.Null(Play.Find("ClueCollectTrigger (cluewhalesvision)"));
        Assert.DoesNotContain("[30]", Play.Shown());
        Assert.Empty(look.activeTriggers);
    }

    [Fact]
    public void Collect_SleepingPillsKeepTheirTriggerAndStartIvansDialogue() {
        Play.Start();
        Play.Get<HeroMouseLook>("Main Camera").horizontalRotation = -90;
        Play.Put("Ivan", -8.5f, 4);
        Play.Frames(2);
        Input.ReleaseKey(KeyCode.E);
        Play.Frames(3);
        Assert.Contains("Ivan: pills", Play.Shown());
        Play.Click();
        Play.Frames(85);
        Assert.False(Pause.IsPaused());
        Assert.Equal("sleepingPills", Play.Map().collectedClues.Single().ID);
        Assert.NotNull(Play.Find("ClueCollectTrigger (cluesleepingpills)"));
    }

    [Fact]
    public void Intuition_HighlightsEveryClueAndBlinksTheClockForTenSeconds() {
        Play.Start();
        Play.Get<HeroMouseLook>("Main Camera").intuitionAvailable = true;
        GlowEffect glow = Play.Get<GlowEffect>("Main Camera");
        Input.ReleaseKey(KeyCode.Space);
        Assert.Contains("Sound: intuitionStarted", Play.Frames(1));
        Assert.True(glow.enabled);
        Assert.Equal(0.9f, Play.Map().intuitionLeft, 3);
        Assert.All(clues, clue => Assert.Equal("Highlight", Play.Find(clue).renderer.material.name));
        // The clock blinks during intuition, so some of these 40 frames lack the "Day 1" label.
        Assert.True(ClockHiddenFrames(40) > 0);

        // 1 + 40 + 160 = 201 frames, or 10.05 s, passes the ten seconds, so the end sound, glow
        // off and original materials follow.
        Assert.Contains("Sound: intuitionEnded", Play.Frames(160));
        Assert.False(glow.enabled);
        Assert.All(clues, clue => Assert.Equal(clue, Play.Find(clue).renderer.material.name));
        Assert.Equal(0, ClockHiddenFrames(40));
    }

    /// <summary>
    /// Count evaluates the predicate once per element, so exactly frames frames run and the GUI is
    /// checked after each; the null comparison only puts the call inside the condition.
    /// </summary>
    static int ClockHiddenFrames(int frames) {
        return Enumerable.Range(0, frames).Count(i => Play.Frames(1) != null && !Play.Shown().Contains("Day 1"));
    }

    [Fact]
    public void Intuition_DoesNothingWhileLockedOrUsedUp() {
        Play.Start();
        GlowEffect glow = Play.Get<GlowEffect>("Main Camera");
        Input.ReleaseKey(KeyCode.Space);
        Play.Frames(1);
        Assert.False(glow.enabled);
        Play.Get<HeroMouseLook>("Main Camera").intuitionAvailable = true;
        Play.Map().intuitionLeft = 0;
        Input.ReleaseKey(KeyCode.Space);
        Assert.DoesNotContain("intuitionStarted", Play.Frames(1));
        Assert.False(glow.enabled);
        Assert.Equal(0, Play.Map().intuitionLeft);
    }
}
