/*
 * Adapts a DownloadProgressHandler delegate to IProgressReporter by passing on each percent, byte
 * count and total. With a null handler, every report does nothing.
 */
namespace App.Http
{
    /// <summary>
    /// Report
    /// </summary>
    public class ProgressReporter : IProgressReporter
    {
        private readonly DownloadProgressHandler handler;

        /// <summary>
        /// Constructor
        /// </summary>
        public ProgressReporter(DownloadProgressHandler handler)
        {
            this.handler = handler;
        }

        /// <inheritdoc />
        public void ReportProgress(int percent, long bytesTransferred, long totalBytes)
        {
            handler?.Invoke(percent, bytesTransferred, totalBytes);
        }
    }
}
