using UnityEngine;

/// <summary>
/// Represents a line of dialogue prompt, including possible responses.
/// </summary>
public interface Line : LineInLoading
{
    string GetText();

    string GetSpeakerName();

    /// <summary>
    /// This is the speaker kind for the replies, not for this line itself.
    /// </summary>
    SpeakerType GetResponseSpeakerType();

    System.Collections.ArrayList GetResponses();

    bool IsPrerequisiteMet();

    /// <summary>
    /// The consequence gets both the controller and the acting object.
    /// </summary>
    void PerformConsequence(DialogueController dialogueController, GameObject actor);

    Emotion GetEmotion();

    CameraAngle GetCameraAngle();

    string GetId();
}
