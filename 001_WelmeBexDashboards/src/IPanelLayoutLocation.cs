namespace WelmeBex.Dashboards;

/// <summary>
/// An interface that ensures we can determine our location within our parent, as well
/// as ensuring we can call SchedulingHub.
/// </summary>
public interface IPanelLayoutLocation
{
    /// <summary>
    /// Gets the location of this gauge in the Panel Layout
    /// </summary>
    PanelLayoutLocation Location { get; }

    /// <summary>
    /// Gets a value indicating if Edit mode is enabled
    /// </summary>
    bool IsEditModeEnabled { get; }

    /// <summary>
    /// Finalizes the size of the layout.
    /// </summary>
    /// <param name="suggestedWidth">The width.</param>
    /// <param name="suggestedHeight">The height.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void FinalizeLayoutSize(ref double suggestedWidth, ref double suggestedHeight);
}
