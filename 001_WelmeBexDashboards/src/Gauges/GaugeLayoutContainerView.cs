namespace WelmeBex.Dashboards.Gauges;

using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using WelmeBex.Core.Logging;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Settings.Dashboards;

/// <summary>
/// An abstract base class extending AbsoluteLayout to create gauges in our dashboards
/// </summary>
public abstract class GaugeLayoutContainerView : AbsoluteLayout, IGaugeView, IPanelLayoutLocation, IHandleTouchMotion
{
    /// <summary>
    /// The dashboard preferences.
    /// </summary>
    private readonly IDashboardPreferences dashboardPreferences;

    /// <summary>
    /// The message log service.
    /// </summary>
    protected readonly IMessageLogService messageLogService;

    /// <summary>
    /// Backing field for <see cref="GestureRecognizerManager"/>
    /// </summary>
    private GestureRecognizerManager? _gestureRecognizerManager;

    /// <summary>
    /// Backing field for <see cref="Location"/>
    /// </summary>
    private PanelLayoutLocation location;

    /// <summary>
    /// Backing field for <see cref="TouchMotionHandler"/>
    /// </summary>
    private TouchMotionHandler? _touchMotionHandler;

    /// <summary>
    /// Backing field for <see cref="GaugeEditMode"/>
    /// </summary>
    private GaugeEditMode gaugeEditMode;

    /// <summary>
    /// Backing field for <see cref="DisplayBoundingBox"/>
    /// </summary>
    private bool displayBoundingBox;

    /// <summary>
    /// The edit mode changed event handler
    /// </summary>
    private EventHandler? editModeChanged;

    /// <summary>
    /// Initializes a new instance of the <see cref="GaugeLayoutContainerView"/> class.
    /// </summary>
    /// <param name="panelLayoutLocation">The panel layout location</param>
    /// <param name="dashboardPreferences">The dashboard preferences</param>
    /// <param name="messageLogService">The message log service.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected GaugeLayoutContainerView(PanelLayoutLocation panelLayoutLocation, IDashboardPreferences dashboardPreferences, IMessageLogService messageLogService)
        : base()
    {
        // The preferences and the log service are injected, so one view can be built against
        // different settings and logging.
        this.dashboardPreferences = dashboardPreferences;
        this.messageLogService = messageLogService;

        location = panelLayoutLocation;
    }

    #region Private Accessors and Methods

    /// <summary>
    /// Gets the gesture recognizer manager.
    /// </summary>
    /// <value>The gesture recognizer manager.</value>
    private GestureRecognizerManager GestureRecognizerManager => _gestureRecognizerManager ??= new GestureRecognizerManager(this, messageLogService);

    #endregion

    #region IGaugeView

    /// <summary>
    /// Sets the smoothing.
    /// </summary>
    /// <value>The smoothing.</value>
    public virtual DashboardGaugeSmoothing Smoothing
    {
        // The setter is empty, so setting Smoothing has no effect unless a subclass overrides it.
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { }
    }

    /// <summary>
    /// Gets the location of this gauge in the Panel Layout
    /// </summary>
    public PanelLayoutLocation Location
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => location;
        internal set => location = value;
    }

    /// <summary>
    /// Gets the touch motion handler.
    /// </summary>
    /// <value>The touch motion handler.</value>
    private TouchMotionHandler TouchMotionHandler => _touchMotionHandler ??= new TouchMotionHandler(location, dashboardPreferences);

    /// <summary>
    /// Gets a value indicating if Edit mode is enabled
    /// </summary>
    public bool IsEditModeEnabled
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => gaugeEditMode != GaugeEditMode.None;
    }

    /// <summary>
    /// In edit mode a drag moves the gauge, or resizes it in resize mode.
    /// </summary>
    bool IHandleTouchMotion.DoTouchMotion(TouchMotion touchMotion, float x, float y) =>
        IsEditModeEnabled && TouchMotionHandler.DoTouchMotion(touchMotion, x, y, gaugeEditMode == GaugeEditMode.Resize);

    /// <summary>
    /// Set false, the gauge is made not active.
    /// </summary>
    public bool IsActive
    {
        set
        {
            if (!value)
            {
                SetNotActive();
            }
        }
    }

    public virtual void ResetCurrentValue()
    {
    }

    public void ResetAllCurrentValues()
    {
        ResetCurrentValue();
        ClearMinMaxIndicator();
    }

    public virtual void ClearMinMaxIndicator()
    {
    }

    public void DisableEditMode() => SetEditMode(GaugeEditMode.None);

    public void InvalidateLayout()
    {
        InvalidateMeasure();
        Invalidate();
    }

    /// <summary>
    /// Sets the gauge edit mode.
    /// </summary>
    public GaugeEditMode GaugeEditMode
    {
        get => gaugeEditMode;
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set => gaugeEditMode = value;
    }

    /// <summary>
    /// Sets the edit mode.
    /// </summary>
    /// <param name="editMode">The edit mode.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetEditMode(GaugeEditMode editMode)
    {
        // The new mode must be stored before RespondToEditModeChange reads the field to decide
        // which gesture to attach.
        GaugeEditMode = editMode;
        RespondToEditModeChange();
        OnEditModeChanged(EventArgs.Empty);
    }

    /// <summary>
    /// Sets a value indicating whether the bounding box is displayed.
    /// </summary>
    public virtual bool DisplayBoundingBox
    {
        get => displayBoundingBox;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            displayBoundingBox = value;
            // Invalidate does nothing in this base class, so the box is redrawn only if a subclass
            // overrides Invalidate.
            Invalidate();
        }
    }

    #endregion

    #region Convenience accessors for settings

    /// <summary>
    /// Gets the width of the parent. Minimum of 1.
    /// </summary>
    /// <returns>The width.</returns>
    private double ParentWidth
    {
        // The value is clamped to at least 1 so it is safe to divide by before layout has given
        // the view a width.
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => Math.Max(1, Width);
    }

    /// <summary>
    /// Gets the height of the parent. Minimum of 1.
    /// </summary>
    /// <returns>The height.</returns>
    private double ParentHeight
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => Math.Max(1, Height);
    }

    #endregion

    #region General gauge visual methods

    /// <summary>
    /// Sets the backdrop color for items in this layout.
    /// </summary>
    /// <param name="color">The color.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetBackdrop(WelmeBex.Core.Graphics.Color color)
    {
        // The int cast reinterprets the packed color value for FromInt, which assumes the two
        // color types use the same packing.
        BackgroundColor = Microsoft.Maui.Graphics.Color.FromInt((int)color);
    }

    /// <summary>
    /// Called by Panel Layout to finalize the layout position after a bulk change, and before
    /// layout arrange is forced.
    /// </summary>
    /// <param name="suggestedWidth">The suggested width.</param>
    /// <param name="suggestedHeight">The suggested height</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void FinalizeLayoutSize(ref double suggestedWidth, ref double suggestedHeight)
    {
        // Only a width that is unset or not yet measured is replaced, so a size the view already
        // has is kept over the suggestion.
        if (Width <= 0 || double.IsNaN(Width))
        {
            WidthRequest = suggestedWidth;
        }
        if (Height <= 0 || double.IsNaN(Height))
        {
            HeightRequest = suggestedHeight;
        }
    }

    /// <summary>
    /// Notifies that this is a gauge that is being logged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void NotifyLoggableItemChanged()
    {
    }

    #endregion

    #region Remaining Hooks

    /// <summary>
    /// Default to doing nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void SetNotActive()
    {
    }

    /// <summary>
    /// Invalidates this instance.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Invalidate()
    {
    }

    /// <summary>
    /// Sets the OnLongClick implementation.
    /// </summary>
    /// <param name="listener">The callback</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetOnLongClickListener(IOnLongClickListener listener)
    {
        // This creates the gesture manager on first use if it does not yet exist.
        GestureRecognizerManager.SetOnLongClickListener(listener);
    }

    /// <summary>
    /// Responds to the IsInEditMode change.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RespondToEditModeChange()
    {
        // The pan gesture is removed first so that it is never attached twice, and removing it
        // when it is not attached does nothing.
        GestureRecognizerManager.RemovePanGesture();

        // In Move the view is dragged by changing its margin, in Resize the touch handler takes
        // the drags through DoTouchMotion, and in None no pan gesture is attached.
        if (gaugeEditMode == GaugeEditMode.Move)
        {
            GestureRecognizerManager.AddPanGesture();
        }

        // Deflate runs after every mode change so that subclasses can resize their children to the
        // current bounds.
        Deflate();
    }

    #endregion

    /// <summary>
    /// Deflates this instance.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public abstract void Deflate();

    /// <summary>
    /// Adds a child view to the parent, and sets the layout flags.
    /// </summary>
    /// <param name="child">The child.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void AddChildFill(IView child)
    {
        // Position zero with auto size lets the Fill options set below stretch the child across
        // the container.
        SetLayoutBounds(child, new Rect(0.0d, 0.0d, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
        SetLayoutFlags(child, AbsoluteLayoutFlags.None);
        Add((IView)child);
        if (child is View view)
        {
            view.HorizontalOptions = LayoutOptions.Fill;
            view.VerticalOptions = LayoutOptions.Fill;
        }
    }

    /// <summary>
    /// Occurs when edit mode changed.
    /// </summary>
    public event EventHandler EditModeChanged
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        add => editModeChanged += value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        remove => editModeChanged -= value;
    }

    /// <summary>
    /// Called when the <see cref="IsEditModeEnabled"/> property changed.
    /// </summary>
    /// <param name="e">The event args</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected virtual void OnEditModeChanged(EventArgs e)
    {
        // Listeners are called synchronously, in the order they subscribed.
        editModeChanged?.Invoke(this, e);
    }
}
