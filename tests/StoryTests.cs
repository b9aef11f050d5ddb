/*
 * Plays the story triggers, night changes, sound helpers and tooltip against a freshly built
 * scene. Enter walks Ivan into a named trigger volume and returns what that frame logged, and
 * Fired reads whether the trigger has spent itself. GameTime skips and flags set up each condition
 * a trigger checks. The tests then check who moved where, which dialogue appears and which
 * counters and flags changed.
 */
using UnityEngine;
using Xunit;

public class StoryTests {
    static string Enter(string volume) {
        Vector3 at = Play.Find(volume + " Trigger").transform.position;
        // Ivan first stands at the origin for a frame, so moving him onto the trigger is a fresh
        // entry even if he was already inside it.
        Play.Put("Ivan", 0, 0);
        Play.Frames(1);
        Play.Put("Ivan", at.x, at.z);
        return Play.Frames(1);
    }

    static bool Fired(string volume) {
        // A volume counts as fired once its trigger object has lost its collider.
        return Play.Find(volume + " Trigger").collider == null;
    }

    [Fact]
    public void DayTriggers_FireTwoDaysBeforeTheEndAndOnlyOnce() {
        Play.Start();
        Enter("Argument");
        Enter("PooOneLiner");
        Enter("GetOut");
        // On the first day, Argument and PooOneLiner stay armed and GetOut keeps a trigger
        // collider. MessHall fires at once and sets pookSaidOneLiner.
        Assert.False(Fired("Argument") || Fired("PooOneLiner"));
        Assert.True(Play.Find("GetOut Trigger").collider.isTrigger);
        Assert.Contains("Hopefully Ivan vent here", Enter("MessHall"));
        Assert.True(GameTime.pookSaidOneLiner && Fired("MessHall"));

        // Skipping two days leaves two days left, which arms the day triggers. Argument blocks
        // Conrad's dialogue, GetOut moves Ivan to OutsideDoor and makes its collider solid, and
        // Argument does not fire a second time.
        GameTime.SkipTimeInMinutes(2 * 24 * 60);
        Assert.Equal(2, GameTime.GetDaysLeft());
        Assert.Contains("ivan argument trigger activated", Enter("Argument"));
        Assert.False(Play.Get<ActionRunner>("Conrad").CanStartDialogue(true));
        Enter("PooOneLiner");
        Assert.True(Fired("Argument") && Fired("PooOneLiner"));
        Assert.Contains("ivan getout trigger activated", Enter("GetOut"));
        Play.AssertAt("OutsideDoor", "Ivan");
        Assert.False(Play.Find("GetOut Trigger").collider.isTrigger);
        Assert.DoesNotContain("argument", Enter("Argument"));
    }

    [Fact]
    public void Lab_FiresOnlyOnTheLastDayFromThreeToSevenPm() {
        Play.Start();
        GameTime.SkipTimeInMinutes(2 * 24 * 60 + 8 * 60);
        Enter("Lab");
        GameTime.SkipTimeInMinutes(22 * 60);
        Enter("Lab");
        GameTime.SkipTimeInMinutes(5 * 60);
        Enter("Lab");
        Assert.False(Fired("Lab"));

        // None of the three earlier visits fired. After a rebuild, a skip of three days and seven
        // hours reaches the window, and Lucretia can no longer start dialogue.
        Play.Start();
        GameTime.SkipTimeInMinutes(3 * 24 * 60 + 7 * 60);
        Assert.Contains("lab trigger activated", Enter("Lab"));
        Assert.False(Play.Get<ActionRunner>("Lucretia").CanStartDialogue(true));
    }

    [Fact]
    public void Pier_OnDayFourWithLucretiaGoneAndAFollowerEndsTheGame() {
        Play.Start();
        GameTime.SkipTimeInMinutes(3 * 24 * 60);
        // The pier needs day four, Lucretia teleported to MansionLuc, and Conrad following. The
        // first two visits each miss one of these conditions.
        Enter("Pier");
        GameTime.TeleportNPC("Lucretia", "Waypoint: MansionLuc");
        Enter("Pier");
        Assert.False(Fired("Pier"));
        GameTime.isConradFollowing = true;
        Assert.Contains("conradfollow branch", Enter("Pier"));
        Play.AssertAt("witnessPier", "Conrad");
        Assert.True(GameTime.pierTriggerActivated && Fired("Pier"));
        Play.Frames(2);
        Assert.Contains("Conrad: pier", Play.Shown());
        Assert.DoesNotContain("Game over", Play.Shown());
        // The game-over screen appears only after a click moves past Conrad's pier line, and the
        // game is then paused.
        Play.Click();
        Play.Frames(2);
        Assert.Contains("Game over", Play.Shown());
        Assert.True(Pause.IsPaused());
    }

    [Fact]
    public void Tutorials_UnlockIntuitionAndTheMindMapAfterTheFirstDiscussion() {
        Play.Start();
        Enter("TutorialIntuition");
        Enter("TutorialMindmap");
        Assert.False(Fired("TutorialIntuition") || Fired("TutorialMindmap"));
        // Both tutorials stay armed until firstDiscussionOver is set. After that, one unlocks
        // intuition on the camera's mouse look, and the other unlocks the mind map and shows
        // Ivan's line.
        GameTime.firstDiscussionOver = true;
        Enter("TutorialIntuition");
        Assert.True(Camera.main.GetComponent<HeroMouseLook>().intuitionAvailable);
        Enter("TutorialMindmap");
        Assert.True(Play.Get<ColdGUI>("Cold Blood GUI").mindMapAvailable);
        Play.Frames(2);
        Assert.Contains("Ivan: openmindmap", Play.Shown());
    }

    [Fact]
    public void Nights_RunTheirBlockAtEachSunsetAndRefillIntuitionToOne() {
        Play.Start();
        Play.Frames(20);
        Assert.Equal(1, GameTime.GetDateAndTime().Minute);
        // The clock reads minute 1 after twenty frames and still does after forty paused frames.
        Pause.SetPaused(true);
        Play.Frames(40);
        Pause.SetPaused(false);
        Assert.Equal(1, GameTime.GetDateAndTime().Minute);
        MindMap map = Play.Map();
        // Starting from -3 shows that nightfall refills intuition to exactly 1. Each night also
        // raises solvedClues, to 4, then 6, then 9.
        map.intuitionLeft = -3;
        GameTime.SkipTimeInMinutes(12 * 60);
        Assert.Contains("Night 1", Play.Frames(1));
        Assert.Equal(1, map.intuitionLeft);
        Assert.Equal(4, map.solvedClues);
        Assert.Equal(2, GameTime.GetDay());
        Assert.Equal(GameTime.TIME_OF_DAY.DAY, GameTime.GetTimeOfDay());
        Play.AssertAt("IvanBed", "Ivan");
        Play.AssertAt("AnnaBed", "Annabelle");
        Play.Frames(2);
        Assert.Contains("[night1]", Play.Shown());
        Assert.Contains(") Annabelle", Play.Shown());
        Play.Click();

        // Night 2 removes the fog wall's collider, the Fog object and clueSleepingPillsAnnabelle.
        // It also moves Lucretia, Conrad and Annabelle to new waypoints.
        GameTime.SkipTimeInMinutes(13 * 60);
        Assert.Contains("Night 2", Play.Frames(2));
        Assert.Null(Play.Find("fogwall").collider);
        Assert.Null(Play.Find("Fog"));
        Assert.Null(Play.Find("clueSleepingPillsAnnabelle"));
        Assert.True(GameTime.lucTeleported);
        Play.AssertAt("MansionPianoCorner", "Lucretia");
        Play.AssertAt("ConradArg", "Conrad");
        Play.AssertAt("MansionAnna", "Annabelle");
        Assert.Equal(6, map.solvedClues);

        GameTime.SkipTimeInMinutes(14 * 60);
        Play.Frames(2);
        Assert.Contains("[night3]", Play.Shown());
        Assert.Null(Play.Find("clueSleepingPills"));
        Assert.Equal(9, map.solvedClues);
        Assert.Equal(1, GameTime.GetDaysLeft());
    }

    [Fact]
    public void Sounds_PlayOneUnitInFrontOfTheCameraAndMute() {
        Play.Start();
        SoundContainer sounds = Play.Get<SoundContainer>("Sounds");
        // The plane sound logs its position, which the test name places one unit in front of the
        // camera. Each mute call then sets mute on the matching AudioSource.
        Assert.Contains("Sound: overpassingPlane at (0.00, 1.70, -0.35)", Play.Output(sounds.PlayOverpassingPlane));
        sounds.MuteFootStepsOnSnow(true);
        Assert.True(Play.Get<AudioSource>("Ivan").mute);
        sounds.MuteOutdoorsSounds(true);
        Assert.True(Play.Get<AudioSource>("Sounds").mute);
        sounds.PlayAnnabelleInBag();
        Assert.False(Play.Get<AudioSource>("Lucretia Bag Animation").mute);
        sounds.MuteAnnabelleInBag();
        Assert.True(Play.Get<AudioSource>("Lucretia Bag Animation").mute);
    }

    [Fact]
    public void ToolTip_LogsOnMouseOver() {
        Play.Start();
        // SendMessage invokes OnMouseEnter by name, as the engine would when the mouse moves over
        // the object.
        Assert.Contains("Showing some tooltip...", Play.Output(() => Play.Find("ToolTip").SendMessage("OnMouseEnter")));
    }
}
