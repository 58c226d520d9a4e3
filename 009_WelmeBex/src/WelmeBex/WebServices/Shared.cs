namespace WelmeBex.WebServices;

/// <summary>
/// Where the web services are reached. BaseAddress is a setting: the environment variable
/// WELMEBEX_WEB_SERVICES, or an assignment before the first request, points it at another
/// server; the addresses that the code names are the defaults.
/// </summary>
public static class Shared
{
    private static readonly string DefaultBaseAddress = "https://downloads.example";

    public static string BaseAddress { get; set; } =
        Environment.GetEnvironmentVariable("WELMEBEX_WEB_SERVICES") ?? DefaultBaseAddress;

    public static string RelativeRootUrl => $"{BaseAddress.TrimEnd('/')}/mobileapps";

    /// <summary>
    /// An address that the code names, moved onto BaseAddress with its path kept.
    /// </summary>
    public static Uri OnBaseAddress(string url) => new Uri(new Uri(BaseAddress), new Uri(url).PathAndQuery);
}
