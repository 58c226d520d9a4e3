using System.Net.Http;
using System.Runtime.Versioning;
using WelmeBex.Core.Data.Database;

namespace WelmeBex.WebServices.Downloads;

[SupportedOSPlatform("ios10.0")]
[SupportedOSPlatform("maccatalyst10.0")]
public class AppleFeatureDownloader : IAddOnDownloader
{
}
