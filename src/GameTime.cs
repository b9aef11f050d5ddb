/*
 * Keeps a static game clock that starts on day 1 at 08:00. In Update it advances minutesPerSecond
 * game minutes per second of scaled time unless Pause holds it, and when the hour moves into
 * another band, every registered listener hears of the new one. Awake resets the clock, listeners
 * and story flags, since statics outlive the scene. The static helpers let story scripts jump time
 * and move characters to named waypoints.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's clock over its four days, the story flags, and the moves that the story makes.
/// </summary>
public class GameTime : MonoBehaviour {
    public enum TIME_OF_DAY { DAY, SUNSET, NIGHT }

    public static GameTime instance;
    public GameTimeDisplayer gameTimeDisplayer;
    public float minutesPerSecond = 1.0f;

    public static bool firstDiscussionOver;
    public static bool lucTeleported;
    public static bool isPookaFollowing;
    public static bool isConradFollowing;
    public static bool pierTriggerActivated;
    public static bool gameOver;
    public static bool pookSaidOneLiner;
    public static bool intUsed;
    public static bool sleepReminded;

    static int days = 4;
    static DateTime firstMorning = new DateTime(2000, 1, 1, 8, 0, 0);
    static DateTime dateAndTime;
    static TIME_OF_DAY timeOfDay;
    static List<TimeOfDayListener> listeners = new List<TimeOfDayListener>();

    void Awake() {
        instance = this;
        gameTimeDisplayer = GetComponent<GameTimeDisplayer>();
        dateAndTime = firstMorning;
        timeOfDay = GetTimeOfDay();
        listeners.Clear();
        firstDiscussionOver = lucTeleported = isPookaFollowing = isConradFollowing = false;
        pierTriggerActivated = gameOver = pookSaidOneLiner = intUsed = sleepReminded = false;
        Pause.SetPaused(false);
    }

    void Start() {
        foreach (StartDialogueTrigger trigger in FindObjectsOfType(typeof(StartDialogueTrigger))) {
            trigger.CanBeActivated();
        }
    }

    void Update() {
        if (!Pause.IsPaused()) {
            // With minutesPerSecond 1, a 0.5-second frame adds 30 game seconds.
            dateAndTime = dateAndTime.AddMinutes(Time.deltaTime * minutesPerSecond);
        }
        // This is checked even while paused, so a band crossed by SkipTimeInMinutes is announced
        // on the next frame.
        if (GetTimeOfDay() != timeOfDay) {
            timeOfDay = GetTimeOfDay();
            // The copy lets a listener register another during the loop without breaking the
            // enumeration.
            foreach (TimeOfDayListener listener in listeners.ToArray()) {
                if (timeOfDay == TIME_OF_DAY.DAY) {
                    listener.SetDay();
                } else if (timeOfDay == TIME_OF_DAY.SUNSET) {
                    listener.SetSunset();
                } else {
                    listener.SetNight();
                }
            }
        }
    }

    public static int GetDay() {
        // Counts calendar dates, so 01:00 after the first midnight is already day 2.
        return (dateAndTime.Date - firstMorning.Date).Days + 1;
    }

    public static int GetDaysLeft() {
        // With days at 4, day 1 leaves 4, day 4 leaves 1 and day 5 leaves 0.
        return days + 1 - GetDay();
    }

    public static DateTime GetDateAndTime() {
        return dateAndTime;
    }

    /// <summary>
    /// Day from 06:00, sunset from 20:00, night from 22:00.
    /// </summary>
    public static TIME_OF_DAY GetTimeOfDay() {
        int hour = dateAndTime.Hour;
        if (hour >= 6 && hour < 20) {
            return TIME_OF_DAY.DAY;
        }
        // Hours 20 and 21 are sunset; 22 through 05 are night.
        return hour >= 20 && hour < 22 ? TIME_OF_DAY.SUNSET : TIME_OF_DAY.NIGHT;
    }

    public static void SkipTimeInMinutes(int minutes) {
        dateAndTime = dateAndTime.AddMinutes(minutes);
        foreach (TimeOfDayListener listener in listeners.ToArray()) {
            listener.TimeSkipped();
        }
    }

    public static void RegisterTimeOfDayListener(TimeOfDayListener listener) {
        listeners.Add(listener);
    }

    public static void TeleportNPC(string name, string waypoint) {
        // A waypoint or NPC name that Find does not match throws here.
        GameObject.Find(waypoint).GetComponent<TransitWaypoint>().TransitCharacterTo(CharacterManager.GetMajorNPC(name));
        if (name == "Lucretia") {
            lucTeleported = true;
        }
    }

    public static void KickPlayerOut() {
        GameObject.Find("Waypoint: OutsideDoor").GetComponent<TransitWaypoint>().TransitCharacterTo(CharacterManager.GetPC());
    }
}
