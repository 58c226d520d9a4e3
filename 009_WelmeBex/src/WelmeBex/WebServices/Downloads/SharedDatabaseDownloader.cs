/*
 * Downloads a feature's shared database with a plain GET to a path built from the feature
 * identifier and channel, and sends no receipt. It hands the request factory to
 * FeatureDownloadManager.DownloadFile, which adds the auth header and handles streaming, progress
 * and completion.
 */
using System.Net.Http;
using System.Runtime.Versioning;
using WelmeBex.Core.Logging;

namespace WelmeBex.WebServices.Downloads;

[SupportedOSPlatform("ios10.0")]
[SupportedOSPlatform("maccatalyst10.0")]
public class SharedDatabaseDownloader : IAddOnDownloader
{
    /// <summary>
    /// Two placeholders, feature identifier then channel, both escaped by the caller: identifier "A
    /// B" with channel "Public" gives the tail /SharedDatabaseFeature/A%20B/Public.
    /// </summary>
    private static string DownloadSharedDatabaseFeatureBaseUrlFormatString =>
        $"{Shared.RelativeRootUrl}/Downloads/SharedDatabaseFeature/{{0}}/{{1}}";

    /// <summary>
    /// Fetches the feature's shared database for the configuration's channel.
    /// </summary>
    public Action DownloadFeature(FeatureDownloadConfiguration configuration, DownloadProgressUpdater progressPercentageUpdater,
                                  DownloadCompleteNotifier downloadComplete, IMessageLogService messageLogService)
        => FeatureDownloadManager.DownloadFile(() => new HttpRequestMessage(HttpMethod.Get, string.Format(DownloadSharedDatabaseFeatureBaseUrlFormatString,
                                                                                                          Uri.EscapeDataString(configuration.FeatureIdentifier),
                                                                                                          Uri.EscapeDataString(configuration.Channel))),
                                               configuration, progressPercentageUpdater, downloadComplete, messageLogService);
}
