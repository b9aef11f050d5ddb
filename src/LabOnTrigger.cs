/*
 * One-shot trigger: on the last day, in the late afternoon, an object named "Ivan" entering makes
 * Lucretia start a dialogue with Conrad, and the collider is then destroyed.
 */
using UnityEngine;
using System;

public class LabOnTrigger : MonoBehaviour {

    public LabOnTrigger(){

    }

    public void OnTriggerEnter(Collider col) {
        // The hour must be at least 15 and below 19, so 18:59 fires and 19:00 does not.
        if (col.gameObject.name.Equals("Ivan") && GameTime.GetDaysLeft() == 1 && GameTime.GetDateAndTime().Hour >=15 && GameTime.GetDateAndTime().Hour<19) {
            Debug.Log("lab trigger activated");
            GameObject con = CharacterManager.GetMajorNPC("Conrad");
            GameObject luc = CharacterManager.GetMajorNPC("Lucretia");
            ActionRunner runner = luc.GetComponent<ActionRunner>();
            runner.ResetRoutine(new StartDialogueAction(luc, con, "Lucretia: lateexcuse", string.Empty), true);

            Destroy(collider);
        }
    }
}
