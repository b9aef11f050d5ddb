/*
 * Builds the scene from code, giving each object a position and the components the scripts expect.
 * Object names are what other scripts pass to GameObject.Find, such as Ivan, Sounds, Cold Blood
 * GUI and the "Waypoint: " names, so renaming one here breaks those lookups. NPCs stand at z 10,
 * waypoints at z 20, clues at x -10 and story volumes along x from 20.
 */
using UnityEngine;

/// <summary>
/// Builds in code the scene that the scripts look up by name, as the engine would load it. The
/// README's "Scene" lists where each object stands.
/// </summary>
public class Scene {
    /// <summary>
    /// Each name is also the NPC's object name, which CharacterManager.GetMajorNPC looks up.
    /// </summary>
    public static readonly string[] npcs = { "Annabelle", "Conrad", "Lucretia", "Pookahatha" };
    /// <summary>
    /// Each becomes an object named "Waypoint: " plus the entry, the form that StandAroundAction
    /// and GameTime.KickPlayerOut look up.
    /// </summary>
    static readonly string[] waypoints = { "IvanBed", "AnnaBed", "ConradArg", "PookaArg", "MansionAnna", "MansionLuc", "MansionPianoCorner", "witnessPier", "OutsideDoor" };

    public static void Build() {
        Host.Reset();
        GameObject ivan = Make("Ivan", 0, 0, 0);
        ivan.layer = LayerMask.NameToLayer("Character");
        // With the center raised 0.9, the 1.8-high box spans y 0 to 1.8 above Ivan's position at y
        // 0.
        Box(ivan.AddComponent<CharacterController>(), 0.6f, 1.8f, 0.6f).center = new Vector3(0, 0.9f, 0);
        ivan.AddComponent<AudioSource>().clip = new AudioClip { name = "footsteps" };
        ivan.AddComponent<CharacterState>();
        ivan.AddComponent<HeroCharacterMotor>();
        ivan.AddComponent<HeroMovementController>();
        ivan.AddComponent<ActionRunner>();
        Make("Head", 0, 1.6f, 0).transform.parent = ivan.transform;

        GameObject camera = Make("Main Camera", 0, 1.7f, -1.35f);
        // The MainCamera tag is what Camera.main matches, and StartDialogueAction and
        // TransitWaypoint reach HeroMouseLook through it.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<HeroMouseLook>();
        camera.AddComponent<GlowEffect>().enabled = false;

        Make("Cold Blood GUI", 0, 0, 0).AddComponent<ColdGUI>();
        // GameTime and its displayer share one object because GameTime.Awake fetches the displayer
        // with GetComponent.
        GameObject clock = Make("GameTime", 0, 0, 0);
        clock.AddComponent<GameTime>();
        clock.AddComponent<GameTimeDisplayer>();
        Make("Sky", 0, 0, 0).AddComponent<NightAction>();

        GameObject sounds = Make("Sounds", 0, 0, 0);
        SoundContainer container = sounds.AddComponent<SoundContainer>();
        container.clueCollected = new AudioClip { name = "clueCollected" };
        container.cluePlacedCorrectly = new AudioClip { name = "cluePlacedCorrectly" };
        container.cluePlacedIncorrectly = new AudioClip { name = "cluePlacedIncorrectly" };
        container.intuitionEnded = new AudioClip { name = "intuitionEnded" };
        container.intuitionStarted = new AudioClip { name = "intuitionStarted" };
        container.mindMapOpened = new AudioClip { name = "mindMapOpened" };
        container.overpassingPlane = new AudioClip { name = "overpassingPlane" };
        sounds.AddComponent<AudioSource>().clip = new AudioClip { name = "wind" };
        AudioSource bag = Make("Lucretia Bag Animation", 0, 0, 30).AddComponent<AudioSource>();
        bag.clip = new AudioClip { name = "bag" };
        bag.mute = true;

        for (int i = 0; i < npcs.Length; i++) {
            // NPCs stand 6 apart along x at z 10: i = 0 to 3 gives x -6, 0, 6 and 12.
            GameObject npc = Make(npcs[i], -6 + 6 * i, 0, 10);
            npc.AddComponent<ActionRunner>();
            GameObject talk = Make(npcs[i] + " Talk Trigger", -6 + 6 * i, 1, 10);
            talk.transform.parent = npc.transform;
            // A 4 by 4 trigger reaches 2 units to each side of the NPC in x and z.
            Box(talk.AddComponent<Collider>(), 4, 2, 4).isTrigger = true;
            talk.AddComponent<StartDialogueTrigger>();
        }
        for (int i = 0; i < waypoints.Length; i++) {
            // x = -12 + 3i spreads the nine waypoints from x -12 to 12.
            Make("Waypoint: " + waypoints[i], -12 + 3 * i, 0, 20).AddComponent<TransitWaypoint>();
        }

        Clue("clueWhalesVision", 0);
        Clue("clueSleepingPills", 4);
        Clue("clueSleepingPillsAnnabelle", -4);

        Make("Fog", 0, 5, -20);
        Box(Make("fogwall", 0, 1.5f, -10).AddComponent<Collider>(), 20, 3, 1);
        Box(Make("Wall", 0, 1.5f, -4).AddComponent<Collider>(), 4, 3, 0.2f);

        // Volumes sit 4 apart along x from 20 to 52; each is 2 wide, so it leaves a gap of 2 to
        // the next.
        Volume<ArgumentOnTrigger>("Argument", 20);
        Volume<GetOutOnTrigger>("GetOut", 24);
        Volume<LabOnTrigger>("Lab", 28);
        Volume<MessHallOnTrigger>("MessHall", 32);
        Volume<PierOnTrigger>("Pier", 36);
        Volume<PooOneLinerOnTrigger>("PooOneLiner", 40);
        Volume<TutorialIntuitionOnTrigger>("TutorialIntuition", 44);
        Volume<TutorialMindmapOnTrigger>("TutorialMindmap", 48);
        Volume<DrowningOnTrigger>("Drowning", 52);
        Make("ToolTip", 0, 1, 30).AddComponent<ToolTip>();
    }

    static GameObject Make(string name, float x, float y, float z) {
        GameObject go = new GameObject(name);
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    /// <summary>
    /// Returns the collider so a caller can set center or isTrigger in the same expression.
    /// </summary>
    static Collider Box(Collider collider, float x, float y, float z) {
        collider.size = new Vector3(x, y, z);
        return collider;
    }

    // A clue on the west side at (-10, 0.5, z), with its collect trigger around it.
    static void Clue(string name, float z) {
        GameObject clue = Make(name, -10, 0.5f, z);
        clue.AddComponent<Renderer>().material = new Material { name = name };
        // The trigger's name holds the clue name in lower case, e.g. ClueCollectTrigger
        // (cluewhalesvision).
        GameObject trigger = Make("ClueCollectTrigger (" + name.ToLower() + ")", -10, 0.5f, z);
        Box(trigger.AddComponent<Collider>(), 4, 2, 4).isTrigger = true;
        trigger.AddComponent<ClueCollectTrigger>().clueGO = clue;
    }

    // A story volume on the east side at (x, 1, 0).
    static void Volume<T>(string name, float x) where T : MonoBehaviour, new() {
        // The object is named with " Trigger" appended, e.g. Argument Trigger at (20, 1, 0).
        GameObject volume = Make(name + " Trigger", x, 1, 0);
        Box(volume.AddComponent<Collider>(), 2, 2, 2).isTrigger = true;
        volume.AddComponent<T>();
    }
}
