using System.Globalization;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using WelmeBex.Core.Logging;

namespace WelmeBex.InAppPurchasing
{
    /// <summary>
    /// Represents a download and the state it is currently in
    /// </summary>
    internal abstract partial class Download : IDownloadInfo
    {
        /// <summary>
        /// Action that cancels the current download
        /// </summary>
        protected Action CancelDownloadAction;

        /// <summary>
        /// Message log service for the running application
        /// </summary>
        protected readonly IMessageLogService messageLogService;
        
        /// <summary>
        /// Interface that will handle download updates
        /// </summary>
        protected readonly IHandleDownloadUpdates DownloadUpdatesHandler;

        /// <summary>
        /// Progress for the current download
        /// </summary>
        protected readonly DownloadProgress Progress;

        /// <summary>
        /// Represents a download and the state it is currently in
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Download(string productIdentifierToDownload, List<string> productIdentifiers, IMessageLogService messageLogService, IHandleDownloadUpdates downloadUpdatesHandler)
        {
            // Progress is created first so the byte and percentage getters never see null, even
            // before any update arrives.
            Progress = new DownloadProgress();
            ProductIdentifierToDownload = productIdentifierToDownload;
            ProductIdentifiers = productIdentifiers;
            // Every download starts as Waiting; only derived classes and the completion handler
            // move it on.
            State = DownloadState.Waiting;
            this.messageLogService = messageLogService;
            DownloadUpdatesHandler = downloadUpdatesHandler;
        }

        /// <summary>
        /// Number of bytes downloaded
        /// </summary>
        public long BytesReceived
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Progress.BytesReceived;
        }

        /// <summary>
        /// Total bytes to be downloaded
        /// </summary>
        public long TotalBytesToReceive
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Progress.TotalBytesToReceive;
        }

        /// <summary>
        /// The product identifier that we are downloading
        /// </summary>
        internal string ProductIdentifierToDownload { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Download operations may be based off more than one product identifier
        /// </summary>
        public List<string> ProductIdentifiers { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Current state of the download
        /// </summary>
        public DownloadState State { get; [MethodImpl(MethodImplOptions.NoInlining)] protected set; }

        /// <summary>
        /// Current download progress percentage
        /// </summary>
        public float DownloadPercentage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Progress.Percentage;
        }

        /// <summary>
        /// Flag to indicate to the UI that the download can be paused and resumed
        /// </summary>
        public bool SupportsPause
        {
            // Pause is offered only while a transfer is running or already paused; finished,
            // failed, canceled and not-started downloads report false.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => State is DownloadState.Active or DownloadState.Paused;
        }

        /// <summary>
        /// Download status/progress information
        /// </summary>
        public string FormattedDownloadStatusString
        {
            // Both byte values are rendered in MB with one decimal place, using the current
            // culture, before being placed in the localized status format.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => string.Format(CultureInfo.CurrentCulture,
                                 Resources.General.Strings.AddOn_Download_StatusFormatString,
                                 Progress.FormattedBytesReceived,
                                 Progress.FormattedTotalBytesToReceive);
        }

        /// <summary>
        /// Stops the current download
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StopDownload()
        {
            // CancelDownloadAction is set by derived classes; if it is still unset the call
            // throws, and that exception is logged here instead of reaching the UI.
            try
            {
                CancelDownloadAction();
            }
            catch (Exception e)
            {
                // Any failure while cancelling is swallowed after logging, so StopDownload never
                // throws to its caller.
                messageLogService.Error(e, this);
            }
        }

        /// <summary>
        /// Updates download progress
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void HandleDownloadProgressUpdated(string featureIdentifier, int percentage, long bytesReceived, long totalBytesToReceive)
        {
                // Update progress
                Progress.Percentage = percentage;
                // Progress is updated before the handler runs, so the handler can read this
                // download's getters and see the new values.
                Progress.BytesReceived = bytesReceived;
                Progress.TotalBytesToReceive = totalBytesToReceive;
            
                // The handler receives this download with its full list of product identifiers,
                // since one download can serve several products.
                DownloadUpdatesHandler.OnDownloadUpdated(this, featureIdentifier);
        }

        /// <summary>
        /// Completes the download operation
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void HandleDownloadCompleted(string featureIdentifier, Exception exception)
        {
            // A cancellation nested anywhere inside the exception chain still counts as Canceled
            // rather than Failed; any other non-null exception counts as Failed.
            State = exception switch
            {
                null                            => DownloadState.Completed,
                OperationCanceledException      => DownloadState.Canceled,
                not null when Contains(exception, e => e is OperationCanceledException) => DownloadState.Canceled,
                _                               => DownloadState.Failed
            };
            
            // The state is assigned before the handler is notified of a failure, so the handler
            // sees the final state.
            if (State == DownloadState.Failed)
            {
                DownloadUpdatesHandler.OnDownloadFailed(this, exception);
            }

            // Subscribers are notified last, after the handler has processed the outcome.
            OnDownloadComplete(new EventArgs());
        }

        /// <summary>
        /// Completion event that callers can subscribe to
        /// </summary>
        internal event EventHandler DownloadComplete;

        /// <summary>
        /// Raises the completion event
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDownloadComplete(EventArgs e)
        {
            // Raised on the calling thread; with no subscribers nothing happens.
            DownloadComplete?.Invoke(this, e);
        }

        /// <summary>
        /// Whether the exception or any exception inside it matches
        /// </summary>
        private static bool Contains(Exception exception, Func<Exception, bool> match)
            => exception is not null
               && (match(exception)
                   || Contains(exception.InnerException, match)
                   || exception is AggregateException aggregate && aggregate.InnerExceptions.Any(inner => Contains(inner, match)));
    }
}
