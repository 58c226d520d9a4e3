/*
 * A closeable progress view with a title and numeric progress that also reports download progress.
 */
using WelmeBex.WebServices.Http;

namespace WelmeBex.AppCore.Interfaces
{
    public interface IProgressBarView : IProgressView, ICloseableAsync, IDownloadProgressReporter
    {
        void UpdateTitle(string title);
        void UpdateProgress(double progress);
    }
}
