using System.Diagnostics.CodeAnalysis;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using WelmeBex.Core.Logging;
using WelmeBex.WebServices;

namespace WelmeBex.InAppPurchasing
{   
    /// <summary>
    /// Event args for a failed in-app purchase download
    /// </summary>
    public partial class InAppPurchaseDownloadFailedEventArgs : EventArgs
    {
        /// <summary>
        /// Both the failed download and the cause are carried so subscribers can report which
        /// download failed and why.
        /// </summary>
        private readonly IDownloadInfo _downloadInfo;
        private readonly Exception _error;

        /// <summary>
        /// Event args for a failed in-app purchase download
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public InAppPurchaseDownloadFailedEventArgs(IDownloadInfo downloadInfo,
                                                    Exception error)
        {
            _downloadInfo = downloadInfo;
            // The exception is passed as received, unwrapped; it may be an aggregate or nested
            // exception.
            _error = error;
        }

        /// <summary>
        /// Information about the add-on download
        /// </summary>
        public IDownloadInfo DownloadInfo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _downloadInfo;
        }
        
        /// <summary>
        /// Gets the exception returned by failing web service calls
        /// </summary>
        public Exception Error
        {
            // May hold an OperationCanceledException wrapper if the caller raises this event for
            // cancellations.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _error;
        }
    }
}
