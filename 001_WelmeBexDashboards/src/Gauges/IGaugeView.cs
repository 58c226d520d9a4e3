using WelmeBex.Utilities.Settings.Dashboards;

namespace WelmeBex.Dashboards.Gauges
{
    /// <summary>
    /// Gauge view
    /// </summary>
    /// <seealso cref="IPanelLayoutLocation" />
    public interface IGaugeView : IPanelLayoutLocation, Microsoft.Maui.IView
    {
        /// <summary>
        /// The view's id, which the view's element has.
        /// </summary>
        Guid Id { get; }
        /// <summary>
        /// Gets or sets the smoothing.
        /// </summary>
        /// <value>
        /// The smoothing.
        /// </value>
        DashboardGaugeSmoothing Smoothing { set; }
        /// <summary>
        /// Gets or sets a value indicating whether [display bounding box].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [display bounding box]; otherwise, <c>false</c>.
        /// </value>
        bool DisplayBoundingBox { get; set; }
        /// <summary>
        /// Gets the gauge edit mode.
        /// </summary>
        /// <value>
        /// The gauge edit mode.
        /// </value>
        GaugeEditMode GaugeEditMode { get; }
        /// <summary>
        /// Sets the edit mode.
        /// </summary>
        /// <param name="editMode">The edit mode.</param>
        void SetEditMode(GaugeEditMode editMode);
        /// <summary>
        /// Occurs when [edit mode changed].
        /// </summary>
        event EventHandler EditModeChanged;
        /// <summary>
        /// Sets the not active.
        /// </summary>
        void SetNotActive();
        /// <summary>
        /// Notifies the loggable item changed
        /// </summary>
        void NotifyLoggableItemChanged();
        /// <summary>
        /// Sets the long click listener.
        /// </summary>
        /// <param name="listener">The listener.</param>
        void SetOnLongClickListener(IOnLongClickListener listener);
        /// <summary>
        /// Deflates this instance.
        /// </summary>
        void Deflate();

        bool IsActive { set; }

        void ResetCurrentValue();

        void ResetAllCurrentValues();

        void ClearMinMaxIndicator();

        void DisableEditMode();

        void InvalidateLayout();
    }
}
