/*
 * One-shot trigger: when an object named "Ivan" enters with two days left, Conrad's routine is
 * replaced by a dialogue with Pookahatha. This object's collider is then destroyed, so it never
 * fires again.
 */
using UnityEngine;
using System;

public class ArgumentOnTrigger : MonoBehaviour {

    public ArgumentOnTrigger(){

    }

    public void OnTriggerEnter(Collider col) {
        if (col.gameObject.name.Equals("Ivan") && GameTime.GetDaysLeft() == 2) {
            Debug.Log("ivan argument trigger activated");
            GameObject pook = CharacterManager.GetMajorNPC("Pookahatha");
            GameObject con = CharacterManager.GetMajorNPC("Conrad");
            ActionRunner runner = con.GetComponent<ActionRunner>();
            runner.ResetRoutine(new StartDialogueAction(con, pook, "Conrad: pillaccident", string.Empty), true);

            Destroy(collider);
        }
    }
}
