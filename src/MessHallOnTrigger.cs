/*
 * When an object named "Ivan" enters, on any day, Pookahatha's routine becomes a dialogue with no
 * partner, GameTime.pookSaidOneLiner is set and the collider is removed. A Pookahatha entering is
 * only logged.
 */
using UnityEngine;
using System;

public class MessHallOnTrigger : MonoBehaviour {

     
    public MessHallOnTrigger(){

    }

    public void OnTriggerEnter(Collider col) {
        if (col.gameObject.name.Equals("Pookahatha")) {           
            Debug.Log("Pookahatha went through ehre");
        } else if (col.gameObject.name.Equals("Ivan")) {
            Debug.Log("Hopefully Ivan vent here");
            GameObject pook = CharacterManager.GetMajorNPC("Pookahatha");
            ActionRunner runner = pook.GetComponent<ActionRunner>();
            runner.ResetRoutine(new StartDialogueAction(pook, null, "Pookahatha: 2ndconvpart1", string.Empty), true);
            GameTime.pookSaidOneLiner = true;

            Destroy(collider);
        }
    }
}
