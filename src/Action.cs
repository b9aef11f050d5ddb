/// <summary>
/// Something an actor does over several frames, run by its ActionRunner.
/// </summary>
public interface Action {
    /// <summary>
    /// Called each frame, also while paused; true once the action is done.
    /// </summary>
    bool Run();
}
