/*
 * HttpClient and Stream extension helpers. One downloads a URI straight to a file, one attaches a
 * UTF-8 string body with a fixed media type, and one copies a stream in fixed-size chunks with
 * cumulative progress and cancellation.
 */
using System.Net.Http;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System;
using System.Threading;
using Catalog;
using System.Runtime.CompilerServices;

namespace App.Http
{
    /// <summary>
    /// HttpClient Extensions
    /// </summary>
    public static class FileDownloader
    {
        private static readonly string JsonMediaType = (string)StringTable.DecodeTextAt694Len30();

        /// <summary>
        /// Download to local file
        /// </summary>
        /// <param name="uri">URL</param>
        /// <param name="path">File Path</param>
        public static async Task DownloadToFileAsync(this HttpClient client, Uri uri, string path)
        {
            // GetStreamAsync throws on a non-success status before the file is opened, so no file
            // is created in that case. FileMode.Create overwrites an existing file, and a failure
            // during the copy leaves a partial file behind.
            using (var url = await client.GetStreamAsync(uri))
            using (var fileStream = new FileStream(path, FileMode.Create))
            {
                await url.CopyToAsync(fileStream);
            }
        }

        /// <summary>
        /// helper
        /// </summary>
        /// <param name="request">requestMessage</param>
        /// <param name="json">JSON body</param>
        public static void SetJsonContent(this HttpRequestMessage request, string json)
        {
            request.Content = new StringContent(json, Encoding.UTF8, JsonMediaType);
        }

        /// <summary>
        /// Stream Copier
        /// </summary>
        /// <param name="bufferSize">Chunk Size</param>
        /// <param name="progress">Report</param>
        /// <param name="cancellationToken">Cancel</param>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="ArgumentException"></exception>
        public static async Task CopyStreamAsync(this Stream source, Stream destination, int bufferSize, IProgress<long> progress = null, CancellationToken cancellationToken = default)
        {
            if (source == null)
            {
                throw new ArgumentNullException((string)StringTable.DecodeTextAt84Len12());
            }
            if (!source.CanRead)
            {
                throw new ArgumentException((string)StringTable.DecodeTextAt1296Len50(), (string)StringTable.DecodeTextAt84Len12());
            }
            if (destination == null)
            {
                throw new ArgumentNullException((string)StringTable.DecodeTextAt1172Len22());
            }
            if (!destination.CanWrite)
            {
                throw new ArgumentException((string)StringTable.DecodeTextAt24Len60(), (string)StringTable.DecodeTextAt1172Len22());
            }
            // Zero or negative sizes are rejected. A zero-length buffer would make ReadAsync
            // return 0 at once and end the copy without moving any data.
            if (bufferSize <= 0)
            {
                throw new ArgumentOutOfRangeException((string)StringTable.DecodeTextAt558Len20());
            }

            byte[] buffer = new byte[bufferSize];
            long totalBytesRead = 0;
            int readCount;

            // ReadAsync may return fewer bytes than the buffer holds. Only 0 marks the end of the
            // stream, and only readCount bytes are written each time.
            while ((readCount = await source.ReadAsync(buffer, 0, buffer.Length, cancellationToken).ConfigureAwait(false)) != 0)
            {
                await destination.WriteAsync(buffer, 0, readCount, cancellationToken).ConfigureAwait(false);

                totalBytesRead += readCount;

                // Progress gets the running total, not the chunk size. For example, a 10000-byte
                // source read in full 4096-byte chunks reports 4096, 8192, then 10000.
                progress?.Report(totalBytesRead);
            }
        }
    }
}
