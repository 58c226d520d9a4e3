// Stands in for CommunityToolkit.Maui's MauiAppBuilder extensions (package not served here):
// the calls register nothing, as the toolkit's own services are not used by the program's start.
namespace CommunityToolkit.Maui
{
    public static class AppBuilderExtensions
    {
        public static MauiAppBuilder UseMauiCommunityToolkit(this MauiAppBuilder builder, Action<Options>? options = null)
        {
            options?.Invoke(new Options());
            return builder;
        }
    }

    public class Options
    {
        public bool ShouldEnableSnackbarOnWindows { get; private set; }

        public void SetShouldEnableSnackbarOnWindows(bool value) => ShouldEnableSnackbarOnWindows = value;
    }
}

namespace CommunityToolkit.Maui.Core
{
    public static class AppBuilderExtensions
    {
        public static MauiAppBuilder UseMauiCommunityToolkitCore(this MauiAppBuilder builder) => builder;
    }
}
