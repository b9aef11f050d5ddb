/*
 * Trigger component whose enter handler does nothing for any collider.
 */
using UnityEngine;

public class DrowningOnTrigger : MonoBehaviour {

    public DrowningOnTrigger(){

    }

    public void OnTriggerEnter(Collider col) {
    }
}
