/*
 * Lists help topics as pairs of a name and a markdown file name, with the file names grouped in
 * nested classes by area. Categories holds four entries, built once when the class is first used,
 * and only code in this assembly can build more categories.
 */
namespace WelmeBex.AppCore.Help
{
    public class HelpFileCategory
    {
        private readonly string name;
        private readonly string path;

        internal HelpFileCategory(string name, string path)
        {
            this.name = name;
            this.path = path;
        }

        public string Name => name;
        public string Path => this.path;
    }

    public static class HelpFile
    {
        /// <summary>
        /// Entries read their file names from the nested classes, so a file renamed there changes
        /// here too; the refresh rate, dashboards and WiFi pairing files are reached only through
        /// their own fields.
        /// </summary>
        public static HelpFileCategory[] Categories { get; } =
        [
            new HelpFileCategory("Connecting to the Adapter", Connection.ConnectionHelp),
            new HelpFileCategory("Enhanced Diagnostics", EnhancedDiagnostics.EnhancedDiagnosticsHelp), 
            new HelpFileCategory("Troubleshooting Emissions Codes", TroubleCodes.TroubleCodeHelp),
            new HelpFileCategory("User Defined PIDs", UserDefinedPIDs.UserDefinedPIDsHelp),
        ];

        internal static class RefreshRate
        {
            internal static readonly string RefreshRateHelp = "_RefreshRates.md";
        }

        public static class Connection
        {
            internal static readonly string ConnectionHelp = "_Connecting.md";
            public static readonly string WiFiPairingHelp = "_WiFiPairing.md";
        }

        public static class TroubleCodes
        {
            public static readonly string TroubleCodeHelp = "TroubleCodes.md";
        }

        internal static class Dashboards
        {
            internal static readonly string DashboardsHelp = "Dashboards.md";
        }

        internal static class EnhancedDiagnostics
        {
            internal static readonly string EnhancedDiagnosticsHelp = "EnhancedDiagnostics.md";
        }

        public static class UserDefinedPIDs
        {
            public static readonly string UserDefinedPIDsHelp = "UserDefinedPIDs.md";
        }
    }
}
