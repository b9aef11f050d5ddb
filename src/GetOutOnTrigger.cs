/*
 * With two days left, an object named "Ivan" entering calls GameTime.KickPlayerOut; the collider
 * then turns solid, so enter events stop.
 */
using UnityEngine;
using System;

public class GetOutOnTrigger : MonoBehaviour {

    public GetOutOnTrigger(){

    }

    public void OnTriggerEnter(Collider col) {
        if (col.gameObject.name.Equals("Ivan") && GameTime.GetDaysLeft() == 2) {
            Debug.Log("ivan getout trigger activated");
            GameTime.KickPlayerOut();
            gameObject.collider.isTrigger = false;
        }
    }
}
