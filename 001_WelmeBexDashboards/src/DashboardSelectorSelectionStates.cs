namespace WelmeBex.Dashboards;

/// <summary>
/// An enumeration for the selection state in a dashboard item.
/// </summary>
[Obfuscation(ApplyToMembers = true, Exclude = false)]
public enum DashboardSelectorSelectionStates
{
    /// <summary>
    /// The not copied or linked.
    /// </summary>
    NotCopiedOrLinked,

    /// <summary>
    /// The copied.
    /// </summary>
    Copied,

    /// <summary>
    /// The linked
    /// </summary>
    Linked
}
