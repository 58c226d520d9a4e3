/*
 * Downloads a feature's shared database file from the information website. It uses the same local
 * configuration as GenericDownloader but sends no receipt, and its request factory builds a fresh
 * HttpRequestMessage on each call.
 */
using System.Net.Http;
using WelmeBex.Core.Logging;
using WelmeBex.Utilities;

namespace WelmeBex.InAppPurchasing
{
    [System.Runtime.Versioning.SupportedOSPlatform("ios10.0"), System.Runtime.Versioning.SupportedOSPlatform("maccatalyst10.0")]
    internal partial class SharedDatabaseDownloader : IAddOnDownloader
    {
        /// <summary>
        /// The escaped feature identifier is appended right after "download" with no separator; for
        /// example, feature "a b" gives the site address followed by /downloada%20b.
        /// </summary>
        static string DownloadSharedDatabaseFeatureBaseUrlFormatString => AppHelpers.WelmeBexInformationWebsite + "/download{0}";

        /// <summary>
        /// Fetches the shared database that the product's feature identifier names.
        /// </summary>
        public Action DownloadFeature(FeatureDownloadConfiguration configuration, DownloadProgressUpdater progressPercentageUpdater, DownloadCompleteNotifier downloadComplete, IMessageLogService messageLogService)
            => WebServices.Downloads.FeatureDownloadManager.DownloadFile(() => new HttpRequestMessage(HttpMethod.Get, string.Format(DownloadSharedDatabaseFeatureBaseUrlFormatString, Uri.EscapeDataString(configuration.FeatureIdentifier))),
                                                   GenericDownloader.ToWebServiceConfiguration(configuration),
                                                   new WebServices.Downloads.DownloadProgressUpdater(progressPercentageUpdater),
                                                   new WebServices.Downloads.DownloadCompleteNotifier(downloadComplete),
                                                   messageLogService);
    }
}
