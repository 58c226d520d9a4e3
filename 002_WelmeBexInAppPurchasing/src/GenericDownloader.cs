using System;
using System.Collections.Generic;
using System.Reflection;
using WelmeBex.Core.Logging;

namespace WelmeBex.InAppPurchasing
{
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

    public interface IHandleDownloadUpdates
    {
        void OnDownloadStarted(IDownloadInfo downloadInfo);
        void OnDownloadUpdated(IDownloadInfo downloadInfo, string featureIdentifier);
        void OnDownloadFailed(IDownloadInfo downloadInfo, Exception error);
    }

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
    
    public delegate void DownloadCompleteNotifier(string featureIdentifier, Exception error);
    
    public delegate void DownloadProgressUpdater(string featureIdentifier, int progressPercentage, long numberOfBytesDownloaded, long totalBytesToDownload);
    
    public interface IAddOnDownloader
    {
        Action DownloadFeature(FeatureDownloadConfiguration configuration, DownloadProgressUpdater progressPercentageUpdater, DownloadCompleteNotifier downloadComplete, IMessageLogService messageLogService);
    }
}
