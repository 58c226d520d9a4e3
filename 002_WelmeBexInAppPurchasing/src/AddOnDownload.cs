using WelmeBex.Core.Logging;

namespace WelmeBex.InAppPurchasing;

/// <summary>
/// The download of one add-on's content from our web services
/// </summary>
internal class AddOnDownload : Download
{
    private readonly IAddOnDownloader downloader;
    private readonly FeatureDownloadConfiguration configuration;

    internal AddOnDownload(IAddOnDownloader downloader, FeatureDownloadConfiguration configuration, string contentVersion,
                           IMessageLogService messageLogService, IHandleDownloadUpdates downloadUpdatesHandler)
        : base(configuration.FeatureIdentifier, new List<string> { configuration.FeatureIdentifier }, messageLogService, downloadUpdatesHandler)
    {
        this.downloader = downloader;
        this.configuration = configuration;
        ContentVersion = contentVersion;
    }

    internal string ProductIdentifier => ProductIdentifierToDownload;

    /// <summary>
    /// The content version that the server offered when the download was made
    /// </summary>
    internal string ContentVersion { get; }

    /// <summary>
    /// Starts the transfer; progress and completion come back through the download's handlers.
    /// </summary>
    internal void Start()
    {
        State = DownloadState.Active;
        DownloadUpdatesHandler.OnDownloadStarted(this);
        CancelDownloadAction = downloader.DownloadFeature(configuration, HandleDownloadProgressUpdated, HandleDownloadCompleted, messageLogService);
    }
}
