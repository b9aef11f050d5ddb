/// <summary>
/// An actor type, e.g. PC or NPC.
/// </summary>
public enum SpeakerType { PC, NPC };
