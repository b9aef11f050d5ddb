/*
 * With two days left, an object named "Ivan" entering makes Pookahatha start the kickout dialogue
 * with no partner. The collider is then destroyed, so this fires only once.
 */
using UnityEngine;
using System;

public class PooOneLinerOnTrigger : MonoBehaviour {

    public PooOneLinerOnTrigger(){

    }

    public void OnTriggerEnter(Collider col) {
        if (col.gameObject.name.Equals("Ivan") && GameTime.GetDaysLeft()==2){
            Debug.Log("Hopefully Ivan vent here");
            GameObject pook = CharacterManager.GetMajorNPC("Pookahatha");
            ActionRunner runner = pook.GetComponent<ActionRunner>();
            runner.ResetRoutine(new StartDialogueAction(pook, null, "Pookahatha: kickout", string.Empty), true);

            Destroy(collider);
        }
    }
  
}
