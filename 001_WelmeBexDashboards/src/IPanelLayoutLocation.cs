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

    /// <summary>
    /// The place and size as fractions of the dashboard, per orientation; a gauge keeps one
    /// place in both.
    /// </summary>
    float LandscapeLeftPercent => Location.HorizontalMarginLandscape;
    float PortraitLeftPercent => Location.HorizontalMarginPortrait;
    float LandscapeTopPercent => Location.VerticalMarginLandscape;
    float PortraitTopPercent => Location.VerticalMarginPortrait;
    float LandscapeWidthPercent => Location.PanelWidthScaleLandscape;
    float PortraitWidthPercent => Location.PanelWidthScalePortrait;
    float LandscapeHeightPercent => Location.PanelHeightScaleLandscape;
    float PortraitHeightPercent => Location.PanelHeightScalePortrait;

    /// <summary>
    /// The width to height ratio the gauge keeps: 1 for a square one, else none (null, and 0 per
    /// orientation).
    /// </summary>
    double? WidthToHeightScale => Location.IsSquare ? 1 : null;
    double LandscapeWidthToHeightScale => 0;
    double PortraitWidthToHeightScale => 0;

    /// <summary>
    /// The gap kept to the gauge's right and below it: one grid spacing.
    /// </summary>
    double GetRightMargin(float gridSpacing) => gridSpacing;

    /// <summary>
    /// The gauge's place in the bounds, snapped to the grid.
    /// </summary>
    Microsoft.Maui.Graphics.Rect ComputeLocation(Microsoft.Maui.Graphics.Rect bounds, float gridSpacing, bool isLandscape)
    {
        double width = bounds.Width * (isLandscape ? LandscapeWidthPercent : PortraitWidthPercent);
        double height = WidthToHeightScale is { } scale ? width / scale : bounds.Height * (isLandscape ? LandscapeHeightPercent : PortraitHeightPercent);
        return WelmeBex.Utilities.Primitives.RectExtensions.SnapTo(new Microsoft.Maui.Graphics.Rect(
            bounds.X + bounds.Width * (isLandscape ? LandscapeLeftPercent : PortraitLeftPercent),
            bounds.Y + bounds.Height * (isLandscape ? LandscapeTopPercent : PortraitTopPercent), width, height), gridSpacing);
    }
}
