/*
 * After GameTime.firstDiscussionOver, an object named "Ivan" entering makes the PC start the
 * openmindmap dialogue alone and sets mindMapAvailable on the Cold Blood GUI. The collider is then
 * destroyed, so this runs once.
 */
using UnityEngine;
using System;

public class TutorialMindmapOnTrigger : MonoBehaviour {

    public TutorialMindmapOnTrigger(){

    }

    public void OnTriggerEnter(Collider col) {
        if (col.gameObject.name.Equals("Ivan") && GameTime.firstDiscussionOver)
        {
            Debug.Log("Ivan went through ehre");
            GameObject pc = CharacterManager.GetPC();
            ActionRunner runner = pc.GetComponent<ActionRunner>();
            runner.ResetRoutine(new StartDialogueAction(pc, null, "Ivan: openmindmap", string.Empty), true);
            GameObject.Find("Cold Blood GUI").GetComponent<ColdGUI>().mindMapAvailable = true    ;
            Destroy(collider);
        }
    }
}
