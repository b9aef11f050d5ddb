using UnityEngine;

/// <summary>
/// The actor stays at "Waypoint: " + place for the given seconds of game time.
/// </summary>
public class StandAroundAction : Action {
    GameObject actor;
    float seconds;
    string place;
    float endTime = -1;

    public StandAroundAction(GameObject actor, float seconds, string place) {
        this.actor = actor;
        this.seconds = seconds;
        this.place = place;
    }

    public bool Run() {
        if (endTime < 0) {
            GameObject.Find("Waypoint: " + place).GetComponent<TransitWaypoint>().TransitCharacterTo(actor);
            endTime = Time.time + seconds;
        }
        return Time.time >= endTime;
    }
}
