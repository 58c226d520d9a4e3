namespace WelmeBex.Utilities.Settings.Dashboards
{
    /// <summary>
    /// How gauges snap to the grid while a dashboard is edited.
    /// </summary>
    public enum DashboardSnapToGridMode
    {
        Disabled,
        Legacy,
        Modern,
    }

    /// <summary>
    /// How strongly gauge values are smoothed before they are drawn.
    /// </summary>
    public enum DashboardGaugeSmoothing
    {
        None,
        Low,
        Medium,
        High,
    }

    /// <summary>
    /// The user's dashboard settings; the app supplies them.
    /// </summary>
    public interface IDashboardPreferences
    {
        /// <summary>
        /// Strength of the gauges' glass effect, 0 (none) to 255.
        /// </summary>
        int GaugeGlassEffectPercentage { get; }

        int GaugeGlassEffectRimMaxDimensionPercentage { get; }

        bool ShowDashboardInBlackAndWhite { get; }

        /// <summary>
        /// The width and height of the dashboard area that gauge positions are fractions of.
        /// </summary>
        double HorizontalDimension { get; }

        double VerticalDimension { get; }

        DashboardSnapToGridMode SnapToGrid { get; }

        bool UseSimpleDashboardManagement { get; }

        /// <summary>
        /// While travelling, touches pass through the gauges.
        /// </summary>
        bool IsTraveling { get; }
    }
}
