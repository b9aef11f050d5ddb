/*
 * Runs the overnight events for each night of the game. Start caches the mind map, registers with
 * GameTime as a time-of-day listener, and looks up the sleeping-pill clue objects and their
 * triggers into static fields that SetSunset later hides. SetSunset picks a night from
 * GameTime.GetDaysLeft (4, 3 or 2). Each night plays a cut scene, collects and slots vision clues,
 * skips the clock forward, places characters and clears the sleep reminder. Every call then
 * adjusts the intuition count. SetDay only records the time of day.
 */
using UnityEngine;
using System.Collections;
using System;

public class NightAction : MonoBehaviour, TimeOfDayListener {
    private GameTime.TIME_OF_DAY timeOfDay;
    private ColorCorrectionEffect cameraEffectScript;
    private CharacterState pcState;
    private MindMap map;

    /// <summary>
    /// Filled by Start through GameObject.Find, which returns only active objects, so each field
    /// stays null if its object is inactive at that point.
    /// </summary>
    public static GameObject annaPills;
    public static GameObject annaPillsTrigger;

    public static GameObject conPills;
    public static GameObject conPillsTrigger;

    void Awake() {
    }

    // Use this for initialization
    void Start() {        
        map = GameObject.Find("Cold Blood GUI").GetComponent<ColdGUI>().GetMindMap();

        GameTime.RegisterTimeOfDayListener(this);
        GameObject hero = CharacterManager.GetPC();
        pcState = hero.GetComponent(typeof(CharacterState)) as CharacterState;

        annaPills = GameObject.Find("clueSleepingPillsAnnabelle");
        annaPillsTrigger = GameObject.Find("ClueCollectTrigger (cluesleepingpillsannabelle)");

        conPills = GameObject.Find("clueSleepingPills");
        conPillsTrigger = GameObject.Find("ClueCollectTrigger (cluesleepingpills)");

        timeOfDay = GameTime.GetTimeOfDay();

        switch (timeOfDay){
            case GameTime.TIME_OF_DAY.DAY:
                break;
            case GameTime.TIME_OF_DAY.NIGHT:
                break;
        }

        
    }

    public static void AreaChanged() {
    }

    public void SetSunset() {
        Debug.Log("AnimateSky.SetSunset()");
        GameObject pc = CharacterManager.GetPC();
        
        Debug.Log("AnimateSky.SetNight()");
        timeOfDay = GameTime.TIME_OF_DAY.NIGHT;

        // Looked up on every call; each night branch below moves the PC to this waypoint.
        GameObject pcRoom = GameObject.Find("Waypoint: IvanBed");
        TransitWaypoint pcTW = pcRoom.GetComponent<TransitWaypoint>();


        // Four days left is the first night: cut scene night1, Annabelle and the PC are sent to
        // their beds, four vision clues are collected and slotted, Annabelle's routine becomes a
        // dialogue with the PC, and 660 minutes (11 hours) are skipped.
        if (GameTime.GetDaysLeft() == 4) {
            GameObject annabelle = CharacterManager.GetMajorNPC("Annabelle");            
            CutScenePlayer.Play("night1");
            GameObject annaRoom = GameObject.Find("Waypoint: AnnaBed");
            TransitWaypoint annaTW = annaRoom.GetComponent<TransitWaypoint>();
            annaTW.TransitCharacterTo(annabelle);
            pcTW.TransitCharacterTo(pc);
            
            Debug.Log("Night 1");
            GameObject.Find("Cold Blood GUI").GetComponent<ColdGUI>().GetMindMap().CollectClueByID("whalesVision");
            GameObject.Find("Cold Blood GUI").GetComponent<ColdGUI>().GetMindMap().CollectClueByID("pierVision");
            GameObject.Find("Cold Blood GUI").GetComponent<ColdGUI>().GetMindMap().CollectClueByID("fullMoonVision");
            GameObject.Find("Cold Blood GUI").GetComponent<ColdGUI>().GetMindMap().CollectClueByID("sackVision");

            GameObject.Find("Cold Blood GUI").GetComponent<ColdGUI>().GetMindMap().AddClueToSlotByID("whalesVision");
            GameObject.Find("Cold Blood GUI").GetComponent<ColdGUI>().GetMindMap().AddClueToSlotByID("pierVision");
            GameObject.Find("Cold Blood GUI").GetComponent<ColdGUI>().GetMindMap().AddClueToSlotByID("fullMoonVision");
            GameObject.Find("Cold Blood GUI").GetComponent<ColdGUI>().GetMindMap().AddClueToSlotByID("sackVision");


            ActionRunner runner = annabelle.GetComponent<ActionRunner>();
            runner.ResetRoutine(new StartDialogueAction(annabelle, CharacterManager.GetPC(), "Annabelle", string.Empty), false);
            GameTime.SkipTimeInMinutes(660);
            GameTime.sleepReminded = false;
        } else if (GameTime.GetDaysLeft() == 3) {

            // Second night: colliders are removed from every object whose lower-cased name starts
            // with "fogwa", then the Fog hierarchy is deactivated.
            Debug.Log("Night 2");

            // FindObjectsOfType returns only active objects, so the fog pieces must be gathered
            // before their parent is deactivated below.
            ArrayList allObjects = new ArrayList(UnityEngine.Object.FindObjectsOfType(typeof(GameObject)) as GameObject[]);
            ArrayList fog = new ArrayList();

            foreach (GameObject go in allObjects) {
                if (go.name.ToLower().StartsWith("fogwa")) {
                    fog.Add(go);
                }
            }

            foreach (GameObject go in fog) {
                UnityEngine.Object.Destroy(go.GetComponent("Collider"));
            }

            GameObject fogParent = GameObject.Find("Fog");
            fogParent.SetActiveRecursively(false);


            GameObject conrad = CharacterManager.GetMajorNPC("Conrad");
            GameObject pooka = CharacterManager.GetMajorNPC("Pookahatha");

            CutScenePlayer.Play("night2");

            //ACTIVATING CLUES
            
            GameObject.Find("Cold Blood GUI").GetComponent<ColdGUI>().GetMindMap().CollectClueByID("sleepingPillVision");
            GameObject.Find("Cold Blood GUI").GetComponent<ColdGUI>().GetMindMap().CollectClueByID("bedroomVision");


            GameObject.Find("Cold Blood GUI").GetComponent<ColdGUI>().GetMindMap().AddClueToSlotByID("sleepingPillVision");
            GameObject.Find("Cold Blood GUI").GetComponent<ColdGUI>().GetMindMap().AddClueToSlotByID("bedroomVision");


            // 600 minutes is 10 hours, one hour less than the first night's skip.
            GameTime.SkipTimeInMinutes(600);

            // Conrad and Pookahatha are placed at their argument waypoints and the PC goes to bed.
            // Annabelle and Lucretia are teleported to the mansion, and Lucretia is given a
            // StandAroundAction at MansionPianoCorner.
            GameObject conradArg = GameObject.Find("Waypoint: ConradArg");
            GameObject pookaArg = GameObject.Find("Waypoint: PookaArg");

            TransitWaypoint conTW = conradArg.GetComponent<TransitWaypoint>();
            TransitWaypoint pookTW = pookaArg.GetComponent<TransitWaypoint>();

            conTW.TransitCharacterTo(conrad);
            pookTW.TransitCharacterTo(pooka);
            pcTW.TransitCharacterTo(pc);
            GameTime.sleepReminded = false;
            GameTime.TeleportNPC("Annabelle", "Waypoint: MansionAnna");
            GameTime.TeleportNPC("Lucretia", "Waypoint: MansionLuc");
            GameObject luc = CharacterManager.GetMajorNPC("Lucretia");
            ActionRunner runner = luc.GetComponent<ActionRunner>();
            runner.ResetRoutine(new StandAroundAction(luc, 2f, "MansionPianoCorner"), true);

            //ACTIVATING CLUES RELATED TO NEXT DAY

            annaPills.active = false;
            annaPillsTrigger.active = false;
        } else if (GameTime.GetDaysLeft() == 2) {
            // Third night: three vision clues are collected and slotted, Conrad's pill clue and
            // its trigger are hidden, 600 minutes are skipped and the PC is returned to bed.
            CutScenePlayer.Play("night3");

            //ACTIVATING CLUES RELATED TO NEXT DAY
           
            GameObject.Find("Cold Blood GUI").GetComponent<ColdGUI>().GetMindMap().CollectClueByID("emptyBedVision");
            GameObject.Find("Cold Blood GUI").GetComponent<ColdGUI>().GetMindMap().CollectClueByID("pillTableVision");
            GameObject.Find("Cold Blood GUI").GetComponent<ColdGUI>().GetMindMap().CollectClueByID("moonWindowVision");

            GameObject.Find("Cold Blood GUI").GetComponent<ColdGUI>().GetMindMap().AddClueToSlotByID("emptyBedVision");
            GameObject.Find("Cold Blood GUI").GetComponent<ColdGUI>().GetMindMap().AddClueToSlotByID("pillTableVision");
            GameObject.Find("Cold Blood GUI").GetComponent<ColdGUI>().GetMindMap().AddClueToSlotByID("moonWindowVision");

            conPills.active = false;
            conPillsTrigger.active = false;


            GameTime.SkipTimeInMinutes(600);
            pcTW.TransitCharacterTo(pc);
            GameTime.sleepReminded = false;
        }

        // Increment, then clamp. Starting at 0 gives 1; starting at 1 gives 2, then 1; starting at
        // -3 gives -2, then 1. Starting at -1 ends at 0, which neither branch changes.
        map.intuitionLeft += 1;

        if (map.intuitionLeft > 1) {
            map.intuitionLeft = 1;
        } else if (map.intuitionLeft < 0) {
            map.intuitionLeft = 1;
        }
    }

    public void SetDay() {
        Debug.Log("AnimateSky.SetDay()");

        // Only stores the state; TimeSkipped compares it against SUNSET.
        timeOfDay = GameTime.TIME_OF_DAY.DAY;
    }

    public void SetNight() {
    }


    public void TimeSkipped() {
        // After SetDay or SetSunset, timeOfDay holds DAY or NIGHT, so this branch is taken only
        // while the value read in Start is still SUNSET.
        if (timeOfDay == GameTime.TIME_OF_DAY.SUNSET) {
            SetNight();
        }
    }
    
}
