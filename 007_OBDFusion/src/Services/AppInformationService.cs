using Microsoft.Maui.ApplicationModel;
using WelmeBex.Utilities.Settings;

namespace OBDFusion.Services;

/// <summary>
/// Platform name comes from DeviceInfo, so on this iOS build it is the iOS platform string.
/// </summary>
public sealed class AppInformationService : MauiAppInformationService
{
    public override string PlatformName
        => DeviceInfo.Current.Platform.ToString();
}
