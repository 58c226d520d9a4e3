namespace WelmeBex.Dashboards.Management
{
    /// <summary>
    /// Result of dashboard import.
    /// </summary>
    internal class ImportDashboardsResult
    {
        /// <summary>
        /// Initializes an instance of the ImportDashboardsResult class.
        /// </summary>
        /// <param name="numberOfDashboardsImported">Number of dashboards successfully imported.</param>
        /// <param name="isDashboardReloadRequired">
        /// Indicates whether the dashboards need to be reloaded.
        /// True when dashboards have been changes and need to be reloaded so the changes will be displayed.
        /// False when dashboards have been added which will be displayed as an extra tab that doesn't affect
        /// the currently loaded dashboards.
        /// </param>
        internal ImportDashboardsResult(int numberOfDashboardsImported, bool isDashboardReloadRequired)
        {
            // The count and the reload flag are set once here and cannot change afterwards.
            this.NumberOfDashboardsImported = numberOfDashboardsImported;
            this.IsDashboardReloadRequired = isDashboardReloadRequired;
        }

        /// <summary>
        /// Gets the number of dashboards imported.
        /// </summary>
        internal int NumberOfDashboardsImported { get; }


        /// <summary>
        /// Gets a value indicating whether the dashboards need to be reloaded.
        /// </summary>
        internal bool IsDashboardReloadRequired { get; }
    }
}
