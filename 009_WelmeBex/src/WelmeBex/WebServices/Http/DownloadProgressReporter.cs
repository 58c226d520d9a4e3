/*
 * Adapts a DownloadProgressHandler delegate to IDownloadProgressReporter, passing percentage,
 * bytes downloaded and total bytes through unchanged on each Report call.
 */
namespace WelmeBex.WebServices.Http;

public class DownloadProgressReporter : IDownloadProgressReporter
{
    private readonly DownloadProgressHandler handler;

    public DownloadProgressReporter(DownloadProgressHandler handler)
    {
        this.handler = handler;
    }

    public void Report(int progressPercentage, long numberOfBytesDownloaded, long totalBytesToDownload)
    {
        handler(progressPercentage, numberOfBytesDownloaded, totalBytesToDownload);
    }
}
