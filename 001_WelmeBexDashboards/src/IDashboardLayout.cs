namespace WelmeBex.Dashboards;

/// <summary>
/// Interface that provides interactions with Dashboard and DashboardPageLayoutView. This is used for
/// when we want to perform tasks on both, but which they have no relation besides being in view
/// </summary>
public interface IDashboardLayout
{
    /// <summary>
    /// Gets or sets the empty layout text to display when there are no gauges in the card view.
    /// </summary>
    /// <value>The empty text.</value>
    string EmptyText { get; set; }

    /// <summary>
    /// Invalidates the layout of this dashboard.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void InvalidateLayout();

    /// <summary>
    /// Adds a child view to the dashboard layout.
    /// </summary>
    /// <param name="gauge">The gauge view to add</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void AddView(Gauges.IGaugeView gauge);

    /// <summary>
    /// Removes a child view from the dashboard layout.
    /// </summary>
    /// <param name="gauge">The gauge view to remove</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void RemoveView(Gauges.IGaugeView gauge);

    /// <summary>
    /// Removes all views in this dashboard.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Clear();

    /// <summary>
    /// Brings the view to front.
    /// </summary>
    /// <param name="view">The view to bring up to front.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void BringViewToFront(Gauges.IGaugeView view);

    /// <summary>
    /// Sends the specified view to the back.
    /// </summary>
    /// <param name="view">The view to send backwards.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void SendViewToBack(Gauges.IGaugeView view);

    /// <summary>
    /// Notifies the dashboard that a child has changed edit mode.
    /// </summary>
    /// <param name="isInEditMode">If set to <c>true</c> child is in edit mode.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void NotifyChildInEditModeChanged(bool isInEditMode);

    /// <summary>
    /// Sets head up display mode.
    /// </summary>
    /// <param name="hudModeEnabled">True, sets head up display mode</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void SetHudMode(bool hudModeEnabled);
}
