namespace WelmeBex.OBD2.Resources
{
    /// <summary>
    /// Texts of the manufacturer parameters.
    /// </summary>
    internal static class Strings
    {
        internal static string CommentNotSupportedOnVehicle => "Not supported on this vehicle.";

        internal static string EnhancedDiagnosticDatabaseOlderThanApplicationWarningMessage => "The enhanced diagnostic data is older than this app needs (version {0}); download it again.";
    }

    /// <summary>
    /// Marks that the manufacturer data put into parameter unique ids.
    /// </summary>
    internal static class StringKeys
    {
        internal static string UnsupportedKey => "UNSUPPORTED";
    }
}
