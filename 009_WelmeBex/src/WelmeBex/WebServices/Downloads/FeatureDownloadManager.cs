using System.Net.Http;
using System.Runtime.Versioning;
using WelmeBex.Core.Logging;
using WelmeBex.WebServices.Http;

namespace WelmeBex.WebServices.Downloads;

/// <summary>
/// Percentage is an int while byte counts are long, so files over 2 GB are still counted exactly.
/// </summary>
public delegate void DownloadProgressUpdater(string featureIdentifier, int progressPercentage, long numberOfBytesDownloaded, long totalBytesToDownload);

/// <summary>
/// A null error signals that the download for that feature finished without failure.
/// </summary>
public delegate void DownloadCompleteNotifier(string featureIdentifier, Exception? error);

[SupportedOSPlatform("ios10.0")]
[SupportedOSPlatform("maccatalyst10.0")]
public static class FeatureDownloadManager
{
    private static readonly string FeatureDownloadUrl = "https://downloads.example/mobileapps/functions/FeatureDownloadNew002.php";

    /// <summary>
    /// Four placeholders, filled in order; the doubled braces survive interpolation as literal {0}
    /// to {3} for a later string.Format call.
    /// </summary>
    private static readonly string MultipleFeatureVersionBaseUrlFormatString =
        $"{Shared.RelativeRootUrl}/Downloads/MultipleFeatureVersions/{{0}}/{{1}}/{{2}}/{{3}}";
        
    /// <summary>
    /// Every download goes through the one lazily created shared client rather than a client per
    /// request.
    /// </summary>
    private static HttpClient HttpClient => HttpClientProvider.Shared;

    /// <summary>
    /// The header name is sent as written, so the server must expect exactly this key.
    /// </summary>
    private static readonly string AuthHeaderKey = "API_KEY";

    /// <summary>
    /// Decoded on every access because this is a property, not a cached field.
    /// </summary>
    private static string AuthHeaderValue =>
        EncodedText.DecodeText(
            "Yw4UFU4JK6tuTxh/WCMuKgdtDnIxA3E5HS8WWDReeVxXTXhhdH1xVEpJcF9WemRRV24iQhQ4AXJiBhsVQEBEQD0OFxo1OwkzSy04BRgPcCIuNiVSEGsBWFdaaHI5SzhPGmogenAZCHhsJ0M1EHtAXgwTJQkaXhs+T1YmMlF8Kk8gKUMaWnA2HCgVYyw4a0hHGio+TR5qLxw8NGFtDmxxbWduYB8MdXdCdlsqADIPUhlsYS09ahtcawl4A3M6fQxVNHE2bCc2AFhpQ3JZETwlA1VRbF8jdWkdHR0fX3xufT0uChlqQSNDXw1wBy8PZlYtPUoDWAl5CAA/LVNYe1IuIAgsdVw/JUpkX3UmRRUESl59LUgnPBpQdQdFZkYMeA8fajJQFj89ABMsc1QGdD8aHj4lMnFSNFYTWGE/ZSNhOW5JRwg5bRhoGkcoN2UlRC0qdjgYWxxOOXFGZQMCAnIzGyEcJhptUBV8GCYEZCoCBXYHNGFcF2NmHF1SOzNrLCccMg1+eCB+JEMdRUYQETgxKmMGPhVUNwdgVzV/TgRvBhw+JDddPCNRGGFrVjgQMH9RfSAKaW8BHnpNdWhKeW4wIXEOYU5XPyNRFwp9EBlGawBxAGwaBjdOVVl1HBwPXwh0CjhPUQgQOw5AOTc8SVAzDn1kKBwpZ31wOTQ8NR5HDVEzCw4mGTQEIR4MFVU+FxI+IHhNLmlWcTUlA08xaDhjIiM3AzJmWGB0RV9GMzIjLyMOdDE5MwpHalIZFWl5ARQoUhQCaA5iDBAdT3Q1TVU+AF5yFQQjVDZiKw==",
            "XJQTUBJpb/Qm0AI4AXIHNAl0Xb5FVj04XttOBAZzVkUiXkwwCkpDQAYHP1wFAFZSVVwrNVQ/UEVRTSYAWTRcITtAWQFLJigRSgUlF1Qmd1ZRU1Y9Huck0se==");
}
