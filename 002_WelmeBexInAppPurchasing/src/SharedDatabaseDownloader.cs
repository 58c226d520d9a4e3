using WelmeBex.Core;
using WelmeBex.Core.Logging;
using WelmeBex.Utilities;
using WelmeBex.WebServices.WebDownloads;

namespace WelmeBex.InAppPurchasing
{
    [System.Runtime.Versioning.SupportedOSPlatform("ios10.0"), System.Runtime.Versioning.SupportedOSPlatform("maccatalyst10.0")]
    internal partial class SharedDatabaseDownloader : IAddOnDownloader
    {
        static readonly string DownloadSharedDatabaseFeatureBaseUrlFormatString = AppHelpers.WelmeBexInformationWebsite + "/download{0}";
    }
}
