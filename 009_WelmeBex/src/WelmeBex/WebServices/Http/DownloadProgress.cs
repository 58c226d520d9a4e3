/*
 * Offers two matching ways to receive download progress, a delegate and an interface, each given a
 * percentage, bytes downloaded so far and total bytes.
 */
using System.Runtime.CompilerServices;

namespace WelmeBex.WebServices.Http
{
    public delegate void DownloadProgressHandler(int progressPercentage, long numberOfBytesDownloaded, long totalBytesToDownload);

    public interface IDownloadProgressReporter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Report(int progressPercentage, long numberOfBytesDownloaded, long totalBytesToDownload);
    }
}
