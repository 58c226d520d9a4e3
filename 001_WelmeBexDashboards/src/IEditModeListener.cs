namespace WelmeBex.Dashboards;

/// <summary>
/// An interface for items that want to be notified when the edit mode changes.
/// </summary>
public interface IEditModeListener
{
    /// <summary>
    /// Called when the edit mode has changed.
    /// </summary>
    /// <param name="isInEditMode">If set to <c>true</c> the item is in edit mode.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void EditModeChanged(bool isInEditMode);
}
