using System.Diagnostics.CodeAnalysis;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using WelmeBex.Core.Logging;
using WelmeBex.WebServices;

namespace WelmeBex.InAppPurchasing
{   
    /// <summary>
    /// Event args for an in-app purchase download event
    /// </summary>
    public partial class InAppPurchaseDownloadEventArgs : EventArgs
    {
        /// <summary>
        /// The shared interface, so subscribers can read download state without depending on the
        /// internal Download class.
        /// </summary>
        private readonly IDownloadInfo _downloadInfo;

        /// <summary>
        /// Event args for an in-app purchase download event
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public InAppPurchaseDownloadEventArgs(IDownloadInfo downloadInfo)
        {
            // No null check is made; subscribers should allow for a null value.
            _downloadInfo = downloadInfo;
        }

        /// <summary>
        /// Information about the add-on download
        /// </summary>
        public IDownloadInfo DownloadInfo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _downloadInfo;
        }
    }
}
