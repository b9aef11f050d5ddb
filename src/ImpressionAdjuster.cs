using UnityEngine;

/// <summary>
/// An object that adjusts an actor's impression of another actor.
/// </summary>
public interface ImpressionAdjuster : ConsequenceNode
{
    /// Gets the type of impression that this adjuster may influence.
    /// 
    string GetImpression();

    /// Indicates whether this adjuster applies to the specified
    /// speaker and NPC.
    /// 
    bool AppliesTo(GameObject npc, GameObject speaker);

    /// Adjusts the supplied current impression object.
    /// 
    void AdjustCurrentImpression(CurrentImpression currentImpression);
}
