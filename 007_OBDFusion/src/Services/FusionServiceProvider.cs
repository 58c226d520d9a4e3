using Microsoft.Extensions.DependencyInjection;

namespace OBDFusion.Services;

/// <summary>
/// The app's services, as MAUI's host built them.
/// </summary>
public static class FusionServiceProvider
{
    public static T GetRequiredService<T>() where T : notnull => IPlatformApplication.Current!.Services.GetRequiredService<T>();
}
