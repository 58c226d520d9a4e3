using Microsoft.Maui.Graphics;

namespace WelmeBex.Dashboards.Gauges;

using WelmeBex.Core;
using WelmeBex.Maui;
using WelmeBex.Core.Logging;
using WelmeBex.Utilities.Settings.Dashboards;

/// <summary>
/// A class for creating a border around a square guage, which can have rounded corners.
/// </summary>
/// <remarks>
/// Use for one-off borders, e.g., the map gauge.
/// </remarks>
internal class BorderSquareGaugeView : SquareGaugeView
{
    /// <summary>
    /// Backing field for <see cref="FrameStyle"/>
    /// </summary>
    private GaugeFrameStyle frameStyle;

    /// <summary>
    /// The border corner radius.
    /// </summary>
    private double cornerRadius;

    internal BorderSquareGaugeView(PlatformContext context, GaugeConfiguration configuration, IDashboardPreferences dashboardPreferences, IMessageLogService messageLogService)
        : base(context, configuration, dashboardPreferences, messageLogService)
    {
    }

    /// <summary>
    /// The frame draws once it has a size.
    /// </summary>
    public override bool DoDrawingActivities() => Width > 0 && Height > 0;

    /// <summary>
    /// Gets the frame style.
    /// </summary>
    /// <value>The frame style.</value>
    protected override GaugeFrameStyle FrameStyle
    {
        // The frame style stays unset until SetFrameStyle is called.
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => frameStyle;
    }

    /// <summary>
    /// Sets the frame style.
    /// </summary>
    /// <param name="style">The style.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void SetFrameStyle(GaugeFrameStyle style)
    {
        frameStyle = style;
    }

    #region Protected Accessors and Methods

    /// <summary>
    /// Gets a value indicating whether [responds to gestures].
    /// </summary>
    /// <value><c>true</c> if [responds to gestures]; otherwise, <c>false</c>.</value>
    protected override bool RespondsToGestures
    {
        // False keeps the frame from handling gestures, so touches go to the map gauge that
        // contains it.
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => false;
    }

    // This gauge type is only used with update at: Rate100Hz,
    // which takes care of updating position and orientation, and everything.
    // So, do nothing when the value changes.
    public override double CurrentValue
    {
        get => 0.0;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
        }
    }

    // This gauge type is only used with update at: Rate100Hz,
    // which takes care of changing the filter pole to the desired rate.
    // So, do nothing when the filter pole changes.
    public override double FilterPole
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
        }
    }

    /// <summary>
    /// Do nothing. We only care about the frame for this one.
    /// </summary>
    /// <param name="canvas">The canvas.</param>
    /// <param name="drawingRects">The drawing rect.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void DrawForeground(ICanvas canvas, in DrawingRects drawingRects)
    {
    }

    #endregion
}
