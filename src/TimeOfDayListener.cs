using UnityEngine;

/// <summary>
/// An object that listens for TimeOfDay events.
/// </summary>
public interface TimeOfDayListener
{
    void SetSunset();
    void SetDay();
    void SetNight();
    /// <summary>
    /// Reported separately from the sunset, day and night phase changes.
    /// </summary>
    void TimeSkipped();
}
