// Stands in for Syncfusion.Maui.Toolkit's hosting extension and progress-indicator handler
// (package not served here): the handler is MAUI's own progress bar handler.
using Microsoft.Maui.Handlers;

namespace Syncfusion.Maui.Toolkit.Hosting
{
    public static class AppHostBuilderExtensions
    {
        public static MauiAppBuilder ConfigureSyncfusionControls(this MauiAppBuilder builder) => builder;
    }
}

namespace Syncfusion.Maui.Toolkit.Handlers
{
    public class LinearProgressIndicatorHandler : ProgressBarHandler
    {
    }
}
