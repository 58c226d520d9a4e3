namespace WelmeBex.Dashboards.Gauges
{
    /// <summary>
    /// Clock gauge view
    /// </summary>
    /// <seealso cref="IGaugeView" />
    public interface IClockGaugeView : IGaugeView
    {
        /// <summary>
        /// Does the drawing activities.
        /// </summary>
        /// <returns></returns>
        bool DoDrawingActivities();

        /// <summary>
        /// Invalidates this instance.
        /// </summary>
        void Invalidate();

        /// <summary>
        /// Sets the custom time.
        /// </summary>
        /// <param name="time">The time.</param>
        void SetCustomTime(DateTime time);

        void SetValue(double value);

        void Inflate(PlatformContext context, WelmeBex.Utilities.Settings.Dashboards.IDashboardPreferences dashboardPreferences, WelmeBex.Core.Logging.IMessageLogService messageLogService);
    }
}
