/// <summary>
/// An ending to the game.
/// </summary>
public enum Ending { VICTORY_LOVE, VICTORY_NO_LOVE, LOST_BET }
