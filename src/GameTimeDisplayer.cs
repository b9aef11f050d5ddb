/*
 * Draws the day and clock time at the top right; StartIntuitionBlinking hides it every other half
 * second for the next 10 seconds of Time.time.
 */
using UnityEngine;

/// <summary>
/// Shows the day and time; blinks while intuition lasts.
/// </summary>
public class GameTimeDisplayer : MonoBehaviour {
    float blinkDuration = 10.0f;
    float blinkEndTime = -1.0f;

    void OnGUI() {
        bool blinkedOut = Time.time < blinkEndTime && (int)(Time.time * 2) % 2 == 1;
        if (!blinkedOut) {
            GUI.Label(new Rect(Screen.width - 120, 10, 110, 20), "Day " + GameTime.GetDay() + " " + GameTime.GetDateAndTime().ToString("HH:mm"));
        }
    }

    public void StartIntuitionBlinking() {
        blinkEndTime = Time.time + blinkDuration;
    }
}
