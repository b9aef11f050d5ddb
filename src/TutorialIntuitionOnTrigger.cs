/*
 * After GameTime.firstDiscussionOver, an object named "Ivan" entering makes the PC start the
 * useintuition dialogue alone and enables intuition on the camera's HeroMouseLook. The collider is
 * then destroyed, so this runs once.
 */
using UnityEngine;
using System;

public class TutorialIntuitionOnTrigger : MonoBehaviour {

    public TutorialIntuitionOnTrigger(){

    }

    public void OnTriggerEnter(Collider col) {
        if (col.gameObject.name.Equals("Ivan") && GameTime.firstDiscussionOver){
            Debug.Log("Ivan went through ehre");
            GameObject pc = CharacterManager.GetPC();
            ActionRunner runner = pc.GetComponent<ActionRunner>();
            runner.ResetRoutine(new StartDialogueAction(pc, null, "Ivan: useintuition", string.Empty), true );
            Camera.main.GetComponent<HeroMouseLook>().intuitionAvailable = true;
            Destroy(collider);
        }
    }
}
