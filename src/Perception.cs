using System;
using UnityEngine;

/// <summary>
/// Something an actor can perceive, with its source, position, the
/// impression adjuster it carries and the action it leads to.
/// </summary>
public interface Perception
{
    UnityEngine.GameObject GetSource();

    ImpressionAdjuster GetImpressionAdjuster();

    /// <summary>
    /// The action is built for the given perceiving actor, so different actors may get different
    /// actions.
    /// </summary>
    Action GetAction(GameObject actor);

    UnityEngine.Vector3 GetPosition();
}
