namespace WelmeBex.Dashboards.Gauges;

using Microsoft.Maui.Controls.Shapes;
using WelmeBex.Maui;
using WelmeBex.Core.Logging;
using WelmeBex.Utilities.Settings.Dashboards;

/// <summary>
/// A class for creating a map
/// </summary>
/// <remarks>
/// In order to display, at least one Configuration must be set.
/// </remarks>
public partial class MapGaugeView : GaugeLayoutContainerView
{
    /// <summary>
    /// Backing field for <see cref="Configuration"/>
    /// </summary>
    private readonly MapGaugeConfiguration configuration;

    /// <summary>
    /// The square gauge view that draws the frame
    /// </summary>
    private readonly BorderSquareGaugeView squareGaugeView;

    /// <summary>
    /// Border which wraps the map
    /// </summary>
    private readonly Border borderWithMap;

    /// <summary>
    /// The map
    /// </summary>
    private IMapProvider? mapProvider;

    public MapGaugeView(PlatformContext context, MapGaugeConfiguration configuration, IDashboardPreferences dashboardPreferences, IMessageLogService messageLogService)
        : base(null, dashboardPreferences, messageLogService)
    {
        this.configuration = configuration;
        squareGaugeView = new BorderSquareGaugeView(context, configuration, dashboardPreferences, messageLogService);
        squareGaugeView.SetFrameStyle(configuration.Style.Frame);
        borderWithMap = new Border { StrokeThickness = 0 };
        AddChildFill(squareGaugeView);
        AddChildFill(borderWithMap);
        configureBorderRadius();
        configuration.ConfigurationChanged += configuration_ConfigurationChanged;
        SizeChanged += MapGaugeView_SizeChanged;
        Loaded += MapGaugeView_OnLoaded;
    }

    /// <summary>
    /// Gets the map configuration.
    /// </summary>
    /// <value>The map configuration.</value>
    /// <remarks>
    /// In order to display, at least one Configuration must be set.
    /// </remarks>
    public MapGaugeConfiguration Configuration
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => configuration;
    }

    /// <summary>
    /// The frame the map shows in.
    /// </summary>
    public Border MapFrame => borderWithMap;

    /// <summary>
    /// Sets a value indicating whether the bounding box is displayed.
    /// </summary>
    public override bool DisplayBoundingBox
    {
        get => base.DisplayBoundingBox;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            base.DisplayBoundingBox = value;
            // The inner frame never shows its own bounding box, so at most one box is drawn around
            // the map gauge.
            squareGaugeView.DisplayBoundingBox = false;
        }
    }

    /// <summary>
    /// Gets the border corner radius.
    /// </summary>
    /// <value>The border corner radius.</value>
    private double BorderCornerRadius
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
    }

    /// <summary>
    /// Sets the value of the monitored item on the frame gauge.
    /// </summary>
    public void SetValue(double value) => squareGaugeView.SetValue(value);

    /// <summary>
    /// Applies a changed configuration: its frame, its shape and its map mode.
    /// </summary>
    public void Configure(MapGaugeConfiguration configuration)
    {
        squareGaugeView.SetFrameStyle(configuration.Style.Frame);
        configureBorderRadius();
        mapProvider?.SetMapType(configuration.MapDisplayMode);
    }

    #region Protected Accessors and Methods

    /// <summary>
    /// Called when [edit mode changed].
    /// </summary>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnEditModeChanged(EventArgs e)
    {
        base.OnEditModeChanged(e);

        // The frame is redrawn after listeners run so that it reflects the new edit mode.
        Invalidate();
    }

    /// <summary>
    /// Deflates this instance.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Deflate()
    {
        // A size that is zero or not yet set is skipped, so the frame keeps its last requested
        // size until layout gives a real one.
        if (Height > 0)
        {
            squareGaugeView.HeightRequest = Height;
        }
        if (Width > 0)
        {
            squareGaugeView.WidthRequest = Width;
        }
    }

    /// <summary>
    /// Invalidates this instance.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Invalidate()
    {
        squareGaugeView.Invalidate();
    }

    #endregion

    /// <summary>
    /// Configures the border radius according to the shape of the gauge.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void configureBorderRadius()
    {
        double radius;
        switch (Configuration.Shape)
        {
            case MapGaugeShape.Square:
                radius = 0;
                break;
            case MapGaugeShape.Circle:
                // Circle shape: make radius half the width, which appears as a circle shape on any square frame.
                radius = Width > 0 ? Width / 2 : 1;
                break;
            default:
                // Adding a new MapGaugeShape without a case here makes configuration and size
                // changes throw.
                throw new NotSupportedException("Unknown map shape: " + Configuration.Shape);
        }

        // A new stroke shape is created on every call because the corner radius depends on the
        // current width.
        borderWithMap.StrokeShape = new RoundRectangle { CornerRadius = radius };
    }

    /// <summary>
    /// Event handler to store the current width and height for shape circumferences and corner radii
    /// </summary>
    /// <param name="sender">The sender</param>
    /// <param name="e">The event args</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void MapGaugeView_OnLoaded(object? sender, EventArgs e)
    {
        // Each size is clamped to at least 1 so the map settings never receive a zero or unset
        // dimension.
        Configuration.Settings = new MapSettings(Width > 0 ? Width : 1, Height > 0 ? Height : 1);

        // This throws if no IMapProvider is registered with the service helper. The provider's map
        // shows inside the border, in the configured display mode.
        mapProvider = ServiceHelper.GetRequiredService<IMapProvider>();
        mapProvider.SetMapType(Configuration.MapDisplayMode);
        borderWithMap.Content = mapProvider.Map;
        mapProvider.OnContainerViewLoaded();
    }

    /// <summary>
    /// Event handler to configure border shape and clip area when the configuration changes
    /// </summary>
    /// <param name="sender">The sender</param>
    /// <param name="e">The event args</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void configuration_ConfigurationChanged(object? sender, EventArgs e)
    {
        configureBorderRadius();
    }

    /// <summary>
    /// Event handler to configure border shape when the size changes
    /// </summary>
    /// <param name="sender">The sender</param>
    /// <param name="e">The event args</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void MapGaugeView_SizeChanged(object? sender, EventArgs e)
    {
        configureBorderRadius();
    }
}
