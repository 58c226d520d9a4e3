namespace WelmeBex.Enhanced.Common;

/// <summary>
/// The version of the manufacturer data this software reads: a database must have at least its
/// major number.
/// </summary>
internal static class DataSdkVersion
{
    internal static System.Version Version => new(RuntimeConstants.SoftwareMajorVersion, 0, 0);
}

/// <summary>
/// Conversions shared by the enhanced diagnostics.
/// </summary>
internal static class CommonConversions
{
    /// <summary>
    /// A version as users read it, such as "1.2.3".
    /// </summary>
    internal static string ConvertVersionNumberToLabel(System.Version version) => version.ToString(3);
}
