/*
 * Ends the game at the pier. On GameTime day 4, once GameTime.lucTeleported is set, an object
 * named "Ivan" entering while Conrad or Pookahatha follows triggers the scene. That follower is
 * teleported to the witness waypoint and starts a pier dialogue with the PC.
 */
using UnityEngine;
using System;

public class PierOnTrigger : MonoBehaviour {

    public PierOnTrigger(){

    }

    public void OnTriggerEnter(Collider col) {
        if (col.gameObject.name.Equals("Ivan") && GameTime.GetDay() == 4) {
            if (GameTime.GetDateAndTime().Hour >= 0 && GameTime.lucTeleported){
                if(GameTime.isPookaFollowing || GameTime.isConradFollowing)  {
                    Debug.Log("pier trigger activated");
                    GameObject pook = CharacterManager.GetMajorNPC("Pookahatha");
                    GameObject conrad = CharacterManager.GetMajorNPC("Conrad");
                    GameObject pc = CharacterManager.GetPC();
                    // Conrad is checked first, so if both follow, only Conrad speaks.
                    if (GameTime.isConradFollowing) {
                        Debug.Log("conradfollow branch");
                        GameTime.TeleportNPC("Conrad", "Waypoint: witnessPier");
                        ActionRunner runner = conrad.GetComponent<ActionRunner>();
                        runner.ResetRoutine(new StartDialogueAction(conrad, pc, "Conrad: pier", string.Empty), true);
                    } else if (GameTime.isPookaFollowing) {
                        Debug.Log("Pookafollow branch");
                        GameTime.TeleportNPC("Pookahatha", "Waypoint: witnessPier");
                        ActionRunner runner = pook.GetComponent<ActionRunner>();
                        runner.ResetRoutine(new StartDialogueAction(pook, pc, "Pookahatha: pier", string.Empty), true);
                    }

                    
                    // The flags are set and the collider destroyed only inside the follower check.
                    // With no follower, the trigger stays live and can fire on a later entry.
                    GameTime.pierTriggerActivated = true;
                    GameTime.gameOver = true;
                    Destroy(collider);
                }
            }
        }
    }
}
