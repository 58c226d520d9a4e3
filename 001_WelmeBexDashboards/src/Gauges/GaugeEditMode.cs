namespace WelmeBex.Dashboards.Gauges;

/// <summary>
/// An enumeration for the edit mode on our gauges.
/// </summary>
[Obfuscation(ApplyToMembers = true, Exclude = false)]
public enum GaugeEditMode
{
    /// <summary>
    /// No active edit mode.
    /// </summary>
    None,

    /// <summary>
    /// Move mode.
    /// </summary>
    Move,

    /// <summary>
    /// Resize mode.
    /// </summary>
    Resize,

    /// <summary>
    /// Edit mode of a gauge that drags to move and resizes from its resize box.
    /// </summary>
    EDIT_MODE_ENABLED = Move
}
