/*
 * Logs a message when the mouse enters this object's collider.
 */
using UnityEngine;

public class ToolTip : MonoBehaviour {

    void Start() {

    }

    void OnMouseEnter() {
        Debug.Log("Showing some tooltip...");
    }

    void OnMouseExit() {
        
    }
}
