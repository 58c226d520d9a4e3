using System.Buffers;
using System.Net.Http;
using System.Net.Http.Headers;
using WelmeBex.Core.Logging;

namespace WelmeBex.WebServices.Http;

public static class HttpClientExtensions
{
    private static readonly string XmlContentType = MediaTypes.Xml;
    
    public static void SetXmlStringContent(this HttpRequestMessage requestMessage, string xmlContent)
    {
        // A null encoding means StringContent falls back to its default UTF-8.
        requestMessage.Content = new StringContent(xmlContent, null, XmlContentType);
    }
    
    /// <summary>
    /// Copies a source stream to a destination stream using a buffer to control how much data is copied at a time.
    /// </summary>
    /// <param name="source">The source stream from which the content will be copied.</param>
    /// <param name="destination">The dstination stream to which the content will be copied.</param>
    /// <param name="bufferSize">The number of bytes per read request.</param>
    /// <param name="cancellationToken">The cancellation token used to cancel the read and write operations.</param>
    /// <param name="totalBytesReadProgress">An <see cref="IProgress{T}"/> object used to report how much data has been read from the source content.</param>
    /// <returns>
    /// A task for copying the data from the <paramref name="source"/> stream to the <paramref name="destination"/>
    /// stream.
    /// </returns>
    public static async Task CopyToAsync(this Stream source, Stream destination, int bufferSize,
        CancellationToken cancellationToken, IProgress<long>? totalBytesReadProgress)
    {
        // The rented array may be larger than bufferSize, so reads use buffer.Length, not the
        // requested size.
        byte[] buffer = ArrayPool<byte>.Shared.Rent(bufferSize);
        try
        {
            long downloadedBytes = 0;
            int bytesRead;
            while ((bytesRead = await source.ReadAsync(buffer, 0, buffer.Length, cancellationToken).ConfigureAwait(false)) != 0)
            {
                // Checked again after each read so a cancellation that the stream ignores still
                // stops the copy before the next write.
                cancellationToken.ThrowIfCancellationRequested();

                await destination.WriteAsync(buffer, 0, bytesRead, cancellationToken).ConfigureAwait(false);
                
                downloadedBytes += bytesRead;
                // Reports the running total, not the chunk size: reads of 4096 then 1000 bytes
                // report 4096 and then 5096.
                totalBytesReadProgress?.Report(downloadedBytes);
            }
        }
        finally
        {
            // Returned in finally so the pooled array comes back even when a read, write or
            // cancellation throws.
            ArrayPool<byte>.Shared.Return(buffer);
        }
    }

    /// <summary>
    /// Downloads a large file by sending a <see cref="HttpClient"/> request to the specified <paramref name="requestUri"/>
    /// and writing the content's stream to the specified <paramref name="localFilePath"/>.
    /// </summary>
    /// <param name="client">The client to use to send the <paramref name="requestUri"/> request.</param>
    /// <param name="requestUri">The request URI at which to locate the file.</param>
    /// <param name="localFilePath">The path where to save the response file.</param>
    public static async Task DownloadLargeFileToAsync(this HttpClient client, Uri requestUri, string localFilePath)
    {
        // The response is streamed rather than buffered, so large files never sit fully in memory.
        using var read = await client.GetStreamAsync(requestUri);
        // FileMode.Create overwrites any existing file at the path.
        using var write = new FileStream(localFilePath, FileMode.Create);
        // Uses the framework's overload with no cancellation or progress reporting, not the
        // extension above.
        await read.CopyToAsync(write);
    }
}
