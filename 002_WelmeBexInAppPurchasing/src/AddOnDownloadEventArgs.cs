using System;
using System.Runtime.CompilerServices;

namespace WelmeBex.InAppPurchasing
{
    /// <summary>
    /// Event args for an add-on download event
    /// </summary>
    internal partial class AddOnDownloadEventArgs : EventArgs
    {
        /// <summary>
        /// Holds the download this event reports on; the constructor stores it without a null
        /// check, so subscribers may receive null.
        /// </summary>
        private readonly AddOnDownload _download;

        /// <summary>
        /// Event args for an add-on download event
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal AddOnDownloadEventArgs(AddOnDownload download)
        {
            // Stored by reference, so later state changes on the download show through to
            // subscribers.
            _download = download;
        }

        /// <summary>
        /// Information about the add-on download
        /// </summary>
        internal AddOnDownload Download
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _download;
        }
    }
}
