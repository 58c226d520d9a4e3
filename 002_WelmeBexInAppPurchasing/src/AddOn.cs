namespace WelmeBex.InAppPurchasing;

/// <summary>
/// Names of an add-on's files.
/// </summary>
internal static class AddOn
{
    /// <summary>
    /// The archive that a feature's download is saved as.
    /// </summary>
    internal static string GetDownloadedFeatureFileName(string productIdentifier) => $"{productIdentifier}.zip";
}
