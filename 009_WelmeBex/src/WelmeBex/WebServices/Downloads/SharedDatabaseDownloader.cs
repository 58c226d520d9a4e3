using System.Net.Http;
using System.Runtime.Versioning;
using WelmeBex.Core.Data.Database;

namespace WelmeBex.WebServices.Downloads;

[SupportedOSPlatform("ios10.0")]
[SupportedOSPlatform("maccatalyst10.0")]
public class SharedDatabaseDownloader : IAddOnDownloader
{
    /// <summary>
    /// The two placeholders stay literal for a later string.Format call, as in the multiple-version
    /// URL.
    /// </summary>
    private static readonly string DownloadSharedDatabaseFeatureBaseUrlFormatString =
        $"{Shared.RelativeRootUrl}/Downloads/SharedDatabaseFeature/{{0}}/{{1}}";
}
