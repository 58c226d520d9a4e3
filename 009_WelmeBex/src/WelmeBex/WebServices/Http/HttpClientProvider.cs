/*
 * Creates one HttpClient on first use, with thread-safe initialization, and hands that instance to
 * every caller.
 */
namespace WelmeBex.WebServices.Http;

public static class HttpClientProvider
{
    private static readonly Lazy<HttpClient> _httpClient = new(() => new HttpClient(), true);

    public static HttpClient Shared => _httpClient.Value;
}
