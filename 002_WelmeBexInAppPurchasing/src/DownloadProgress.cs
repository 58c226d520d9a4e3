using System.Globalization;
using System.Runtime.CompilerServices;

namespace WelmeBex.InAppPurchasing
{
    /// <summary>
    /// Represents download progress information
    /// </summary>
    internal class DownloadProgress
    {
        /// <summary>
        /// Whole-number percentage, stored as reported by the caller and never derived from the
        /// byte counts.
        /// </summary>
        private int _percentage;
        private long _bytesReceived;
        private long _totalBytesToReceive;

        /// <summary>
        /// Represents download progress information
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal DownloadProgress() { }

        /// <summary>
        /// Represents download progress information
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal DownloadProgress(int percentage, long bytesReceived, long totalBytesToReceive)
        {
            // No validation is done, so values are kept even when bytes received exceed the total.
            Percentage = percentage;
            BytesReceived = bytesReceived;
            TotalBytesToReceive = totalBytesToReceive;
        }

        /// <summary>
        /// Calculated download percentage
        /// </summary>
        internal int Percentage
        {
            get => _percentage;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _percentage = value;
        }

        /// <summary>
        /// Number of bytes downloaded
        /// </summary>
        internal long BytesReceived
        {
            get => _bytesReceived;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _bytesReceived = value;
        }

        /// <summary>
        /// Total bytes to download
        /// </summary>
        internal long TotalBytesToReceive
        {
            get => _totalBytesToReceive;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _totalBytesToReceive = value;
        }

        /// <summary>
        /// Formatted string of bytes downloaded for UI
        /// </summary>
        internal string FormattedBytesReceived
        {
            // Divides by 1048576 (1024 squared), so 5242880 bytes shows as "5.0 MB"; the decimal
            // separator follows the current culture.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => string.Format(CultureInfo.CurrentCulture, "{0:0.0} MB", _bytesReceived / 1048576d);
        }

        /// <summary>
        /// Formatted string of total bytes to download for UI
        /// </summary>
        internal string FormattedTotalBytesToReceive
        {
            // A total of zero shows as "0.0 MB"; nothing here divides by the total, so an unknown
            // size cannot throw.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => string.Format(CultureInfo.CurrentCulture, "{0:0.0} MB", _totalBytesToReceive / 1048576d);
        }
    }
}
