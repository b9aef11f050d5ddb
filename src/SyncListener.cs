/// <summary>
/// An object that is notified when a trigger has been performed.
/// </summary>
public interface SyncListener
{
    /// <summary>
    /// Called after a trigger has been performed, not before.
    /// </summary>
    void TrigPerformed();
}
