/*
 * Keeps the purchase receipt given at construction and passes it, with each call's configuration
 * and callbacks, to FeatureDownloadManager.DownloadFeature. That method posts the receipt as XML
 * and streams the answer to the zip path, and the action it returns cancels that download.
 */
using System.Net.Http;
using System.Runtime.Versioning;
using WelmeBex.Core.Logging;

namespace WelmeBex.WebServices.Downloads;

[SupportedOSPlatform("ios10.0")]
[SupportedOSPlatform("maccatalyst10.0")]
public class AppleFeatureDownloader : IAddOnDownloader
{
    private readonly string receiptData;

    /// <summary>
    /// The receipt goes with every feature request, so the server can see the purchase.
    /// </summary>
    public AppleFeatureDownloader(string receiptData)
    {
        this.receiptData = receiptData;
    }

    public Action DownloadFeature(FeatureDownloadConfiguration configuration, DownloadProgressUpdater progressPercentageUpdater,
                                  DownloadCompleteNotifier downloadComplete, IMessageLogService messageLogService)
        => FeatureDownloadManager.DownloadFeature(configuration, receiptData, progressPercentageUpdater, downloadComplete, messageLogService);
}
