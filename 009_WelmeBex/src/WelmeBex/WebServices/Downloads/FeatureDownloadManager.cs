/*
 * Talks to the feature server in two ways. GetFeatureVersionsAsync sends one GET built from app
 * name, platform, app version and channel, and parses the XML list of versions. DownloadFeature
 * and DownloadFile stream a file to the configuration's zip path on a background task. Both paths
 * add the same auth header and use the one shared HttpClient. DownloadFile is the common path: a
 * caller supplies a request factory and gets a cancel action back at once, then receives progress
 * calls followed by a completion call carrying null or the exception.
 */
using System.Net.Http;
using System.Runtime.Versioning;
using WelmeBex.Core.Logging;
using WelmeBex.WebServices.Http;
using WelmeBex.WebServices.InAppPurchasing;

namespace WelmeBex.WebServices.Downloads;

/// <summary>
/// The percentage runs from 0 to 100 when the response states its length; when it does not, the
/// total is 0 and every report gives 0 percent.
/// </summary>
public delegate void DownloadProgressUpdater(string featureIdentifier, int progressPercentage, long numberOfBytesDownloaded, long totalBytesToDownload);

/// <summary>
/// The error is null on success; otherwise it is the exception that ended the download, including a
/// cancellation.
/// </summary>
public delegate void DownloadCompleteNotifier(string featureIdentifier, Exception? error);

[SupportedOSPlatform("ios10.0")]
[SupportedOSPlatform("maccatalyst10.0")]
public static class FeatureDownloadManager
{
    private static readonly string FeatureDownloadUrl = "https://downloads.example/mobileapps/functions/FeatureDownloadNew002.php";

    /// <summary>
    /// The doubled braces leave literal {0} to {3} after interpolation, so string.Format later
    /// fills in app name, platform, app version and channel in that order.
    /// </summary>
    private static string MultipleFeatureVersionBaseUrlFormatString =>
        $"{Shared.RelativeRootUrl}/Downloads/MultipleFeatureVersions/{{0}}/{{1}}/{{2}}/{{3}}";
        
    /// <summary>
    /// Every call gets the same lazily created client from HttpClientProvider.
    /// </summary>
    private static HttpClient HttpClient => HttpClientProvider.Shared;

    private static readonly string AuthHeaderKey = "API_KEY";

    /// <summary>
    /// Decoded by EncodedText.DecodeText from its two arguments on every read; the result is sent
    /// under AuthHeaderKey on both request paths.
    /// </summary>
    private static string AuthHeaderValue =>
        EncodedText.DecodeText(
            "Yw4UFU4JK6tuTxh/WCMuKgdtDnIxA3E5HS8WWDReeVxXTXhhdH1xVEpJcF9WemRRV24iQhQ4AXJiBhsVQEBEQD0OFxo1OwkzSy04BRgPcCIuNiVSEGsBWFdaaHI5SzhPGmogenAZCHhsJ0M1EHtAXgwTJQkaXhs+T1YmMlF8Kk8gKUMaWnA2HCgVYyw4a0hHGio+TR5qLxw8NGFtDmxxbWduYB8MdXdCdlsqADIPUhlsYS09ahtcawl4A3M6fQxVNHE2bCc2AFhpQ3JZETwlA1VRbF8jdWkdHR0fX3xufT0uChlqQSNDXw1wBy8PZlYtPUoDWAl5CAA/LVNYe1IuIAgsdVw/JUpkX3UmRRUESl59LUgnPBpQdQdFZkYMeA8fajJQFj89ABMsc1QGdD8aHj4lMnFSNFYTWGE/ZSNhOW5JRwg5bRhoGkcoN2UlRC0qdjgYWxxOOXFGZQMCAnIzGyEcJhptUBV8GCYEZCoCBXYHNGFcF2NmHF1SOzNrLCccMg1+eCB+JEMdRUYQETgxKmMGPhVUNwdgVzV/TgRvBhw+JDddPCNRGGFrVjgQMH9RfSAKaW8BHnpNdWhKeW4wIXEOYU5XPyNRFwp9EBlGawBxAGwaBjdOVVl1HBwPXwh0CjhPUQgQOw5AOTc8SVAzDn1kKBwpZ31wOTQ8NR5HDVEzCw4mGTQEIR4MFVU+FxI+IHhNLmlWcTUlA08xaDhjIiM3AzJmWGB0RV9GMzIjLyMOdDE5MwpHalIZFWl5ARQoUhQCaA5iDBAdT3Q1TVU+AF5yFQQjVDZiKw==",
            "XJQTUBJpb/Qm0AI4AXIHNAl0Xb5FVj04XttOBAZzVkUiXkwwCkpDQAYHP1wFAFZSVVwrNVQ/UEVRTSYAWTRcITtAWQFLJigRSgUlF1Qmd1ZRU1Y9Huck0se==");

    /// <summary>
    /// The versions of every feature that the server offers to this app, platform, app version
    /// and channel.
    /// </summary>
    public static async Task<List<InAppPurchasing.FeatureVersion>> GetFeatureVersionsAsync(FeatureVersionConfiguration configuration, CancellationToken cancellationToken = default)
    {
        // Each value is escaped so that a slash or a space stays inside its own segment: a
        // platform of "iOS/iPad" becomes "iOS%2FiPad", not an extra path level.
        string url = string.Format(MultipleFeatureVersionBaseUrlFormatString,
                                   Uri.EscapeDataString(configuration.AppName),
                                   Uri.EscapeDataString(configuration.Platform),
                                   Uri.EscapeDataString(configuration.AppVersion),
                                   Uri.EscapeDataString(configuration.Channel));
        using var request = new HttpRequestMessage(HttpMethod.Get, url);
        request.Headers.Add(AuthHeaderKey, AuthHeaderValue);
        using HttpResponseMessage response = await HttpClient.SendAsync(request, cancellationToken);
        // A non-success status throws HttpRequestException here, before any parsing.
        response.EnsureSuccessStatusCode();
        // Reads the whole body as one string and parses it with the FeatureVersions type from
        // InAppPurchasing, not the one in this namespace.
        return InAppPurchasing.FeatureVersions.FromXml(await response.Content.ReadAsStringAsync(cancellationToken)).Versions;
    }

    /// <summary>
    /// Asks for a purchased feature with the purchase's receipt and saves the file that the
    /// answer leads to at the configuration's zip file path. The returned action cancels it.
    /// </summary>
    public static Action DownloadFeature(FeatureDownloadConfiguration configuration, string receiptData, DownloadProgressUpdater progressUpdater,
                                         DownloadCompleteNotifier downloadComplete, IMessageLogService messageLogService)
        => DownloadFile(() =>
        {
            // The request is built inside the factory, so DownloadFile creates it on the
            // background task inside its try block, and any failure here reaches downloadComplete.
            var request = new HttpRequestMessage(HttpMethod.Post, Shared.OnBaseAddress(FeatureDownloadUrl));
            // Application is always set to OBDFusion, which is positive, so the Application
            // element is always written for this request.
            var featureDownloadRequest = new AppleFeatureDownloadRequest
            {
                FeatureIdentifier = configuration.FeatureIdentifier,
                ReceiptData = receiptData,
                Application = AppleFeatureDownloadRequest.OBDFusion
            };
            // The body is the XML produced by AppleFeatureDownloadRequest.WriteToXml, sent with
            // the application/xml media type.
            request.SetXmlStringContent(WebServiceHelper.WriteXml(featureDownloadRequest.WriteToXml));
            return request;
        }, configuration, progressUpdater, downloadComplete, messageLogService);

    /// <summary>
    /// Sends the request on a background task and writes the answer's content to the
    /// configuration's zip file path, reporting progress; completion reports null or the error.
    /// </summary>
    public static Action DownloadFile(Func<HttpRequestMessage> createRequest, FeatureDownloadConfiguration configuration, DownloadProgressUpdater progressUpdater,
                                        DownloadCompleteNotifier downloadComplete, IMessageLogService messageLogService)
    {
        var cancellation = new CancellationTokenSource();
        // Not awaited: the method returns the cancel action at once, and the progress and
        // completion callbacks run on a thread-pool thread.
        Task.Run(async () =>
        {
            Exception? error = null;
            try
            {
                using HttpRequestMessage request = createRequest();
                // The header is added after the factory runs, so factories do not need to set it
                // themselves.
                request.Headers.Add(AuthHeaderKey, AuthHeaderValue);
                using HttpResponseMessage response = await HttpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellation.Token);
                response.EnsureSuccessStatusCode();
                // With no Content-Length header the total stays 0, and the progress callback below
                // turns that into 0 percent.
                long totalBytes = response.Content.Headers.ContentLength ?? 0;
                // Creates the zip file's parent folder when it is missing; it does nothing when
                // the folder already exists.
                Directory.CreateDirectory(Path.GetDirectoryName(configuration.DownloadZipFilePath)!);
                await using Stream source = await response.Content.ReadAsStreamAsync(cancellation.Token);
                // FileMode.Create replaces any existing file at that path.
                await using var destination = new FileStream(configuration.DownloadZipFilePath, FileMode.Create);
                // Resolves to the HttpClientExtensions overload that takes IProgress, which
                // reports the running byte count after each chunk is written from a pooled buffer
                // of at least 81920 bytes. The percentage is computed in long arithmetic before
                // the cast: 40960 of 163840 bytes gives 4096000 / 163840 = 25.
                await source.CopyToAsync(destination, 81920, cancellation.Token, new BytesReadProgress(bytesRead =>
                    progressUpdater(configuration.FeatureIdentifier, totalBytes > 0 ? (int)(bytesRead * 100 / totalBytes) : 0, bytesRead, totalBytes)));
            }
            catch (Exception e)
            {
                // Any failure is logged and passed on instead of thrown, including the
                // OperationCanceledException raised after the returned action is called.
                error = e;
                messageLogService.Error(e, typeof(FeatureDownloadManager));
            }
            // Runs after the try block whether or not the download failed, so a success reports a
            // null error.
            downloadComplete(configuration.FeatureIdentifier, error);
        });
        // The method group becomes the returned Action; calling it cancels the token shared by the
        // send, the stream read and the copy.
        return cancellation.Cancel;
    }

    /// <summary>
    /// Reports on the copying thread, so the last report comes before completion.
    /// </summary>
    private sealed class BytesReadProgress(Action<long> report) : IProgress<long>
    {
        /// <summary>
        /// Invokes the delegate synchronously, with no posting to a captured context as
        /// Progress&lt;T&gt; would do.
        /// </summary>
        public void Report(long value) => report(value);
    }
}
