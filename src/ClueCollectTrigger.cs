/*
 * Lets the player pick up a clue. The clue is looked up in the GUI's mind map, either from the
 * clue object's name or from clueName, and its texture size is cached. Activate records the clue
 * as collected and, the first time only, starts a GUI animation. OnGUI plays that animation in two
 * timed phases: the texture grows from the object to the screen centre and holds there, then
 * shrinks toward a HUD corner. While it runs, activation and highlighting are ignored.
 */
using UnityEngine;
using System;

public class ClueCollectTrigger : AbstractInteractionTrigger {
    [SerializeField]
    public GameObject clueGO;
    
    private Clue clue;
    private Material oldMaterial;
    private bool canBeRemoved;
    private MindMap mMap;
    public string clueName = String.Empty;

    private Vector2 screenCenterPoint;
    private Vector2 screenStartPoint;
    private Vector2 screenEndPoint;

    private bool animationQueued;
    private bool moveToScreenCenter;
    private bool moveToHUD;
    /// <summary>
    /// Phase durations in seconds of real time: 1 to grow to the centre, 2 held there, 1 to shrink
    /// to the HUD.
    /// </summary>
    private float timeToScreenCenter = 1f;
    private float timeInScreenCenter = 2f;
    private float timeToHUD = 1f;
    private float animationStartTime;
    private float movementStartTime;
    private float lerpValue;

    private float clueTextureMaxHeight;
    private float clueTextureMaxWidth;


    public ClueCollectTrigger() {
    }

    public override void CustomStart() {
        if (clueGO != null) {
            // Any object name starting with clueSleepingPills maps to the single sleepingPills
            // clue. Other names drop their first four characters, so a name of the form "clue" +
            // ID yields ID.
            if (clueGO.name.StartsWith("clueSleepingPills")) {
                clue = GameObject.Find("Cold Blood GUI").GetComponent<ColdGUI>().GetMindMap().GetClueWithID("sleepingPills");
            } else {
                clue = GameObject.Find("Cold Blood GUI").GetComponent<ColdGUI>().GetMindMap().GetClueWithID(clueGO.name.Substring(4));
            }
            
            attachedGO = clueGO;
        }
        else if (clueName != String.Empty) {
            if (clueName.StartsWith("sleepingPills")) {
                clueName = "sleepingPills";
            }
            clue = GameObject.Find("Cold Blood GUI").GetComponent<ColdGUI>().GetMindMap().GetClueWithID(clueName);
        } else {
            Debug.LogError("clueName is null!");
        }
        mMap = GameObject.Find("Cold Blood GUI").GetComponent<ColdGUI>().GetMindMap();

        // The full texture size is the end size of phase one and the start size of phase two.
        clueTextureMaxHeight = clue.texture.height;
        clueTextureMaxWidth = clue.texture.width;
        objectHighlighted = false;
    }

    void OnGUI() {
        if (moveToScreenCenter) {
            // Uses realtimeSinceStartup, so the pace does not change with Time.timeScale. Example:
            // 0.5 s after Activate the value is 0.5, so the texture is drawn at half size, halfway
            // from the object to the centre.
            float lerpValue = (Time.realtimeSinceStartup - movementStartTime) / timeToScreenCenter;

            if (lerpValue > 1) {
                lerpValue = 1;
            }

            Vector2 centerPoint = Vector2.Lerp(screenStartPoint, screenCenterPoint, lerpValue);
            float clueTextureWidth = lerpValue * clueTextureMaxWidth;
            float clueTextureHeight = lerpValue * clueTextureMaxHeight;

            
            // After 1 + 2 = 3 seconds the hold ends, and the clock restarts so that phase two
            // measures from zero.
            if (Time.realtimeSinceStartup - movementStartTime > timeToScreenCenter + timeInScreenCenter) {
                this.moveToScreenCenter = false;
                this.moveToHUD = true;
                this.movementStartTime = Time.realtimeSinceStartup;
            }

            // The rectangle is centred on the interpolated point by subtracting half its width and
            // height.
            GUI.Label(new Rect(centerPoint.x - (clueTextureWidth / 2),
                          centerPoint.y - (clueTextureHeight / 2),
                          clueTextureWidth,
                          clueTextureHeight), clue.texture);

        }
        else if (moveToHUD) {
            
            float lerpValue = (Time.realtimeSinceStartup - movementStartTime) / timeToHUD;
            // Once the shrink ends, nothing more is drawn. Except for the shared sleepingPills
            // clue, the trigger is lowlit, its object is destroyed and CanBeRemoved starts
            // returning true.
            if (lerpValue >= 1) {
                this.moveToHUD = false;

                if (clue.ID != "sleepingPills") {
                    Lowlight();
                    Destroy(gameObject);
                    canBeRemoved = true;
                }
            } else {
                Vector2 centerPoint = Vector2.Lerp(screenCenterPoint, screenEndPoint, lerpValue);
                // Size runs the other way here: at 0.25 s the texture is 75% of full size while
                // the point is a quarter of the way to the HUD.
                float clueTextureWidth = (1 - lerpValue) * clueTextureMaxWidth;
                float clueTextureHeight = (1 - lerpValue) * clueTextureMaxHeight;

                GUI.Label(new Rect(centerPoint.x - (clueTextureWidth / 2),
                              centerPoint.y - (clueTextureHeight / 2),
                              clueTextureWidth,
                              clueTextureHeight), clue.texture);
            }            
        }
    }


    public override void Highlight() {
        // Skipped when already highlighted, so oldMaterial is not overwritten with the highlight
        // material; also skipped during the animation.
        if (!objectHighlighted && !AnimationPlaying() && attachedGO != null) {
            oldMaterial = attachedGO.renderer.material;
            attachedGO.renderer.material = Resources.Load("Highlight", typeof(Material)) as Material;
            objectHighlighted = true;
        }
    }

    public override void Lowlight() {
        if (objectHighlighted && !AnimationPlaying() && attachedGO != null) {
            attachedGO.renderer.material = oldMaterial;
            objectHighlighted = false;
        }
    }

    /// <summary>
    /// Sets or replaces the clue after start, using the same sleepingPills prefix rule as
    /// CustomStart, and refreshes the cached texture size.
    /// </summary>
    public void SetClueName(string name) {
        if (name.StartsWith("sleepingPills")) {
            clueName = "sleepingPills";
        } else {
            clueName = name;
        }
        
        Debug.Log("ClueName =" + clueName);
        clue = GameObject.Find("Cold Blood GUI").GetComponent<ColdGUI>().GetMindMap().GetClueWithID(clueName);
        clueTextureMaxHeight = clue.texture.height;
        clueTextureMaxWidth = clue.texture.width;

    }

    public override void Activate() {
        // A second Activate while either phase is running does nothing.
        if (CanBeActivated()) {
            Lowlight();
            ColdGUI colGUI = (ColdGUI)FindObjectOfType(typeof(ColdGUI));

            Debug.Log("Activate");
            if(clue==null){
                Debug.Log("clue is null");
            }

            // This check runs before CollectClue below, so only a clue not yet collected gets the
            // animation. An already collected one skips it, and the trigger is never marked
            // removable.
            if (!colGUI.GetMindMap().collectedClues.Contains(clue)) {
               moveToScreenCenter = true;
            }
            movementStartTime = Time.realtimeSinceStartup;

            screenStartPoint = new Vector2(ScreenX(), ScreenY());
            // The centre point sits above mid-screen by a quarter of the height the texture leaves
            // free. With a 600-pixel-high screen and a 200-pixel texture: 300 - (600 - 200) / 4 =
            // 200.
            screenCenterPoint = new Vector2(Screen.width / 2f, Screen.height / 2f - (Screen.height - clueTextureMaxHeight) / 4);
            // The HUD target is a tenth of the way across and a fifth of the way up from the
            // bottom; on an 800 by 600 screen it is (80, 480).
            screenEndPoint = new Vector2(Screen.width / 10f, Screen.height - (Screen.height / 5f));

            colGUI.GetMindMap().CollectClue(clue);
        }
    }

    public override bool CanBeRemoved() {
        return this.canBeRemoved;
    }

    private bool CanBeActivated(){
        return !moveToScreenCenter && !moveToHUD;
    }

    private bool AnimationPlaying() {
        return moveToScreenCenter || moveToHUD;
    }
}
