namespace WelmeBex.Resources.FileParsing.DOM
{
    /// <summary>
    /// Names used in dashboard files.
    /// </summary>
    public static class StringLiterals
    {
        public const string DashboardItem = "dashboarditem";
        public const string DashboardMapItem = "dashboardmapitem";
        public const string TypeAttribute = "type";
        public const string FileVersionAttribute = "fileversion";

        /// <summary>
        /// The XML namespace of a gauge's location attributes.
        /// </summary>
        public const string EntryId = "urn:welmebex:dashboard:entry";
    }
}
