using Foundation;
using WelmeBex.Core;

namespace WelmeBex.InAppPurchasing
{
	[System.Runtime.Versioning.SupportedOSPlatform("ios10.0"), System.Runtime.Versioning.SupportedOSPlatform("maccatalyst10.0")]
    public partial class AppleFeatureDownloader : IAddOnDownloader
    {
    }
}
