using WelmeBex.AppCore.Services;

namespace OBDFusion.Services;

/// <summary>
/// Runs what follows the splash: the licence check, which shows the licence agreement until it is
/// accepted.
/// </summary>
public class PostSplashNavigationHandler(ILicenseService licenseService)
{
    public async Task OnSplashCompletedAsync()
    {
        await licenseService.CheckLicensingAsync();
    }
}
