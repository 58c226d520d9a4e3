/*
 * Defines the shared download vocabulary: download states, progress and update callbacks, the
 * product view model contract and the downloader interface. It also provides one downloader that
 * forwards to the web-services feature download manager. GenericDownloader adapts its callbacks
 * and configuration into the web-services types and passes along the receipt text it was built
 * with, so every download it starts carries the same receipt. ToWebServiceConfiguration is static
 * and internal, so SharedDatabaseDownloader builds its configuration the same way.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using WelmeBex.Core.Logging;

namespace WelmeBex.InAppPurchasing
{
    /// <summary>
    /// States a download reports through IDownloadInfo.State.
    /// </summary>
    [Obfuscation(Exclude = false, ApplyToMembers = true)]
    public enum DownloadState
    {
        Waiting,
        Active,
        Paused,
        Completed,
        Failed,
        CancelStarted,
        Canceled
    }

    /// <summary>
    /// Live view of one download, which lists the product identifiers it covers and offers
    /// StopDownload.
    /// </summary>
    public interface IDownloadInfo
    {
        long BytesReceived { get; }
        long TotalBytesToReceive { get; }
        bool SupportsPause { get;  }
        DownloadState State { get; }
        List<string> ProductIdentifiers { get; }
        string FormattedDownloadStatusString { get; }
        float DownloadPercentage { get; }
        void StopDownload();
    }

    /// <summary>
    /// Callbacks for a download's start, progress and failure; progress updates also carry the
    /// feature identifier.
    /// </summary>
    public interface IHandleDownloadUpdates
    {
        void OnDownloadStarted(IDownloadInfo downloadInfo);
        void OnDownloadUpdated(IDownloadInfo downloadInfo, string featureIdentifier);
        void OnDownloadFailed(IDownloadInfo downloadInfo, Exception error);
    }

    /// <summary>
    /// Read-only state a product's UI reads: text, price, content versions, and download and
    /// purchase flags.
    /// </summary>
    public interface IInAppProductViewModel
    {
        string Title { get; }
        string Description { get; }

        string FormattedDownloadStatusString { get; }

        float DownloadPercentage { get; }

        string DownloadContentVersion { get; }

        string CurrentContentVersion { get; }

        string FormattedPrice { get; }

        string ProductIdentifier { get; }

        bool IsDownloadable { get; }

        bool UsesSharedDatabase { get; }
        bool CanStartDownload { get; }

        bool HasActiveDownloads { get; }
        bool HasActiveOrCancelStartedDownloads { get; }
        bool HasFailedDownloads { get; }
        bool HasWaitingDownloads { get; }
        bool HasFailedCanceledOrPausedDownloads { get; }

        bool WasPurchasedButNotDownloaded { get; }
        bool WasPurchasedAndNewContentDownloadIsAvailable { get; }
        bool DidPurchaseVerifyFail { get; }
        bool WasPurchasedButDoesNotRequireDownloadOrUpdate { get; }
        bool WasPurchased { get; }

        List<string> SupportedVehicles { get; }

    }
    
    /// <summary>
    /// Completion callback; it receives the feature identifier and an Exception.
    /// </summary>
    public delegate void DownloadCompleteNotifier(string featureIdentifier, Exception error);
    
    /// <summary>
    /// Progress callback with a whole-number percentage and 64-bit byte counts.
    /// </summary>
    public delegate void DownloadProgressUpdater(string featureIdentifier, int progressPercentage, long numberOfBytesDownloaded, long totalBytesToDownload);
    
    /// <summary>
    /// Implementations start a feature download and return an Action; GenericDownloader and
    /// SharedDatabaseDownloader both return the one the web-services manager gives back.
    /// </summary>
    public interface IAddOnDownloader
    {
        Action DownloadFeature(FeatureDownloadConfiguration configuration, DownloadProgressUpdater progressPercentageUpdater, DownloadCompleteNotifier downloadComplete, IMessageLogService messageLogService);
    }

    /// <summary>
    /// Downloads a purchased feature from our web services, sending the purchase's receipt.
    /// </summary>
    public class GenericDownloader : IAddOnDownloader
    {
        /// <summary>
        /// Receipt text sent with every download this instance starts; it is stored exactly as
        /// given, including null.
        /// </summary>
        private readonly string receiptData;

        public GenericDownloader(string receiptData)
        {
            this.receiptData = receiptData;
        }

        /// <summary>
        /// Each callback is wrapped in the matching web-services delegate type, since C# delegate
        /// types with compatible signatures still do not convert to each other.
        /// </summary>
        public Action DownloadFeature(FeatureDownloadConfiguration configuration, DownloadProgressUpdater progressPercentageUpdater, DownloadCompleteNotifier downloadComplete, IMessageLogService messageLogService)
            => WebServices.Downloads.FeatureDownloadManager.DownloadFeature(ToWebServiceConfiguration(configuration),
                                                                            receiptData,
                                                                            new WebServices.Downloads.DownloadProgressUpdater(progressPercentageUpdater),
                                                                            new WebServices.Downloads.DownloadCompleteNotifier(downloadComplete),
                                                                            messageLogService);

        /// <summary>
        /// The web services' form of the configuration; the archive goes into the local file
        /// directory under the name that extraction looks for.
        /// </summary>
        internal static WebServices.Downloads.FeatureDownloadConfiguration ToWebServiceConfiguration(FeatureDownloadConfiguration configuration)
            => new WebServices.Downloads.FeatureDownloadConfiguration(configuration.FeatureIdentifier,
                                                                      configuration.LocalFileDirectory,
                                                                      Path.Combine(configuration.LocalFileDirectory, AddOn.GetDownloadedFeatureFileName(configuration.FeatureIdentifier)),
                                                                      configuration.HasChannel ? configuration.Channel : null)
            {
                // App name, platform and version are copied as given; the channel was passed to
                // the constructor above as null whenever HasChannel is false.
                AppName = configuration.AppName,
                Platform = configuration.Platform,
                AppVersion = configuration.AppVersion
            };
    }
}
