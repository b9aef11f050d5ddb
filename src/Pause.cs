/// <summary>
/// Whether play is paused, for a dialogue or the end of the game. Not Time.timeScale, so the
/// dialogue camera and the actions keep running.
/// </summary>
public class Pause {
    static bool paused;

    public static bool IsPaused() {
        return paused;
    }

    public static void SetPaused(bool value) {
        paused = value;
    }
}
