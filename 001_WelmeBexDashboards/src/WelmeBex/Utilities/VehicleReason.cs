namespace WelmeBex.Utilities
{
    /// <summary>
    /// What the dashboards share app-wide: the app's services and the dashboard file being
    /// written.
    /// </summary>
    public static class VehicleReason
    {
        /// <summary>
        /// The version written into each dashboard file.
        /// </summary>
        public const string ActiveDashboardFileVersion = "3.0";

        /// <summary>
        /// The app's services, from the running MAUI application.
        /// </summary>
        public static IServiceProvider Locator => Microsoft.Maui.IPlatformApplication.Current?.Services;

        /// <summary>
        /// The dashboard file that is being written elsewhere, which a page does not save over.
        /// </summary>
        public static string ActiveDashboardFileName { get; set; }
    }
}
