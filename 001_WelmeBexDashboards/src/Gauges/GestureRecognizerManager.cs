namespace WelmeBex.Dashboards.Gauges;

using Microsoft.Maui.Graphics;
using WelmeBex.Core.Logging;

/// <summary>
/// A class to manage the gestures that were added the view.
/// </summary>
internal class GestureRecognizerManager
{
    /// <summary>
    /// Gets the pan gesture.
    /// </summary>
    /// <value>The pan gesture.</value>
    private readonly PanGestureRecognizer panGesture;

    /// <summary>
    /// The gauge view
    /// </summary>
    private readonly IGaugeView gaugeView;

    /// <summary>
    /// The message log service
    /// </summary>
    private readonly IMessageLogService messageLogService;

    /// <summary>
    /// The view
    /// </summary>
    private readonly View view;

    /// <summary>
    /// The on long click listener
    /// </summary>
    private IOnLongClickListener? longClickListener;

    /// <summary>
    /// The view margin when the current pan started
    /// </summary>
    private Microsoft.Maui.Thickness panStartMargin;

    /// <summary>
    /// Initializes a new instance of the <see cref="GestureRecognizerManager" /> class.
    /// </summary>
    /// <param name="gaugeView">The gauge view</param>
    /// <param name="messageLogService">The message log service.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal GestureRecognizerManager(IGaugeView gaugeView, IMessageLogService messageLogService)
    {
        this.gaugeView = gaugeView;
        this.messageLogService = messageLogService;
        // This cast throws if the gauge view is not a MAUI View.
        view = (View)gaugeView;
        panGesture = new PanGestureRecognizer();
        // The handler is attached once here, and adding or removing the recognizer later does not
        // subscribe it again.
        panGesture.PanUpdated += PanGesture_PanUpdated;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="GestureRecognizerManager"/> class.
    /// </summary>
    /// <param name="gaugeView">The gauge view.</param>
    /// <param name="gestureView">The gesture view.</param>
    /// <param name="messageLogService">The message log service.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal GestureRecognizerManager(IGaugeView gaugeView, View gestureView, IMessageLogService messageLogService)
    {
        this.gaugeView = gaugeView;
        this.messageLogService = messageLogService;
        view = gestureView;
        panGesture = new PanGestureRecognizer();
        panGesture.PanUpdated += PanGesture_PanUpdated;
    }

    /// <summary>
    /// Adds the pan gesture.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void AddPanGesture()
    {
        // Calling this twice without a removal in between would add the same recognizer twice;
        // RespondToEditModeChange avoids that by always removing first.
        view.GestureRecognizers.Add(panGesture);
    }

    /// <summary>
    /// Removes the pan gesture.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void RemovePanGesture()
    {
        view.GestureRecognizers.Remove(panGesture);
    }

    /// <summary>
    /// Sets the on long click listener.
    /// </summary>
    /// <param name="listener">The listener.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void SetOnLongClickListener(IOnLongClickListener listener)
    {
        longClickListener = listener;
    }

    /// <summary>
    /// Called when [long press].
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnLongPress()
    {
        // A long press does nothing until a listener has been set.
        longClickListener?.OnLongClick(gaugeView);
    }

    /// <summary>
    /// Handles the PanUpdated event of the PanGesture control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="PanUpdatedEventArgs"/> instance containing the event data.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void PanGesture_PanUpdated(object? sender, PanUpdatedEventArgs e)
    {
        switch (e.StatusType)
        {
            case GestureStatus.Started:
                {
                    panStartMargin = view.Margin;
                    break;
                }
            case GestureStatus.Canceled:
                {
                    break;
                }
            case GestureStatus.Running:
                {
                    Microsoft.Maui.Thickness thickness = panStartMargin;
                    // TotalX and TotalY are measured from the start of the pan, not from the last
                    // update, so they are added to the margin captured when the pan started.
                    thickness.Left += e.TotalX;
                    thickness.Top += e.TotalY;
                    view.Margin = thickness;
                    break;
                }
            case GestureStatus.Completed:
                {
                    // The location is logged only when the pan completes, so a canceled pan is not
                    // logged.
                    var location = gaugeView.Location;
                    messageLogService.LogMessage("Dashboard Item Location Panned",
                        $"left {location.LeftPercentage}, top {location.TopPercentage}, width {location.WidthPercentage}, height {location.HeightPercentage}");
                    break;
                }
        }
    }
}
