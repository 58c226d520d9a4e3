using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Net.Http;
using System.IO;
using Catalog;
using WelmeBex.Resources.General;


namespace App.Http
{
    /// <summary>
    /// Provides extension methods to the HttpClient class for downloading with progress reporting.
    /// </summary>
    public static partial class FileDownloader
    {
        /// <summary>
        /// Downloads the content at the specified URI into a stream, with progress reporting.
        /// </summary>
        /// <param name="client">The HTTP client to execute the download.</param>
        /// <param name="uri">The URI to download from.</param>
        /// <param name="destination">The stream to write the downloaded content to.</param>
        /// <param name="logger">The logger to write to, if any.</param>
        /// <param name="reporter">The progress reporter, if any.</param>
        /// <param name="cancellationToken">The token to cancel the download.</param>
        /// <returns></returns>
        public static async Task PostStreamAsync(this HttpClient client, Uri uri, Stream destination, ILogger logger, IProgressReporter reporter, CancellationToken cancellationToken)
        {
            using (var request = new HttpRequestMessage(HttpMethod.Get, uri))
            {
                await client.SendWithProgressAsync(request, destination, logger, reporter, cancellationToken);
            }
        }

        /// <summary>
        /// Executes the specified HTTP request and copies the response content into a stream, with progress reporting.
        /// </summary>
        /// <param name="client">The HTTP client to execute the request.</param>
        /// <param name="request">The HTTP request to execute.</param>
        /// <param name="destination">The stream to write the response content to.</param>
        /// <param name="logger">The logger to write to, if any.</param>
        /// <param name="reporter">The progress reporter, if any.</param>
        /// <param name="cancellationToken">The token to cancel the request.</param>
        /// <returns></returns>
        public static async Task SendWithProgressAsync(this HttpClient client, HttpRequestMessage request, Stream destination, ILogger logger, IProgressReporter reporter, CancellationToken cancellationToken)
        {
            var state = new DownloadState();
            state.Reporter = reporter;
            // ResponseHeadersRead returns once headers arrive, so the body is streamed rather than
            // buffered first, which lets progress track bytes as they are copied.
            using (var response = await client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellationToken))
            {
                // ReadResponseAsync always throws, so the copy below runs only for success status
                // codes.
                if (!response.IsSuccessStatusCode)
                {
                    logger?.Log(string.Format(StringTable.DecodeTextAt856Len72(), response.StatusCode), LoggingSupport.LogLevel.Warning);
                    await ReadResponseAsync(response, logger);
                }

                // Null when the response carries no Content-Length; a zero-length body gives 0
                // here, not null.
                state.TotalBytes = response.Content.Headers.ContentLength;
                using (var content = await response.Content.ReadAsStreamAsync())
                {
                    // Without a reporter or a known size there is nothing to scale against, so the
                    // reporter, if any, gets only 0 and 100 with zero byte counts.
                    if (state.Reporter == null || !state.TotalBytes.HasValue)
                    {
                        state.Reporter?.ReportProgress(0, 0L, 0L);
                        await content.CopyToAsync(destination, 81920, cancellationToken);
                        state.Reporter?.ReportProgress(100, 0L, 0L);
                    }
                    else
                    {
                        state.Scale = state.TotalBytes.Value;
                        // Progress<T> calls the handler on the context captured at construction,
                        // or the thread pool if there is none, so byte-count updates can arrive
                        // after the copy has returned.
                        var progress = new Progress<long>(state.ReportProgress);
                        state.Reporter.ReportProgress(0, 0L, state.TotalBytes.Value);
                        // Copies in 1024-byte chunks, reporting through progress.
                        await CopyStreamAsync(content, destination, 1024, progress, cancellationToken);
                        state.Reporter.ReportProgress(100, state.TotalBytes.Value, state.TotalBytes.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the content of an unsuccessful response and throws it as a protocol error.
        /// </summary>
        /// <param name="response">The unsuccessful HTTP response.</param>
        /// <param name="logger">The logger to write to, if any.</param>
        /// <returns></returns>
        private static async Task ReadResponseAsync(HttpResponseMessage response, ILogger logger)
        {
            string message = null;
            // A failure reading the body is only logged, so the status-code error below is still
            // thrown.
            try
            {
                message = await response.Content.ReadAsStringAsync();
            }
            catch (Exception ex)
            {
                logger?.LogException(ex, null);
            }

            // An empty or whitespace body falls back to the standard download-error title.
            if (string.IsNullOrWhiteSpace(message))
            {
                throw new ProtocolException(Strings.DownloadErrorTitleText, response.StatusCode);
            }
            throw new ProtocolException(message, response.StatusCode);
        }

        /// <summary>
        /// Holds the progress reporting state of a download.
        /// </summary>
        private sealed partial class DownloadState
        {
            public IProgressReporter Reporter;

            /// <summary>
            /// Null when the server sent no length.
            /// </summary>
            public long? TotalBytes;

            public long Scale;
        }
    }
}
