/*
 * Lets callers receive download progress through an interface or a delegate that take the same
 * three values.
 */
namespace App.Http
{
    public interface IProgressReporter
    {
        void ReportProgress(int progressPercentage, long numberOfBytesDownloaded, long totalBytesToDownload);
    }

    public delegate void DownloadProgressHandler(int progressPercentage, long numberOfBytesDownloaded, long totalBytesToDownload);
}
