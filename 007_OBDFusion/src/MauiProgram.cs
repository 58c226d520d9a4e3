/*
 * Builds the MAUI app. It sets App as the application type and enables the community toolkit with
 * snackbars on Windows, then registers services, view models and pages before Build creates the
 * container.
 */
using CommunityToolkit.Maui;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Extensions.Logging;
using OBDFusion.Pages;
using OBDFusion.Pages.Gauges;
using OBDFusion.Pages.Settings;
using OBDFusion.Services;
using OBDFusion.ViewModels;
using OBDFusion.Views;
using WelmeBex.AppCore;
using WelmeBex.AppCore.Services;
using WelmeBex.Utilities.Settings;
using Syncfusion.Maui.Toolkit.Hosting;

namespace OBDFusion;

public static partial class MauiProgram
{
    public static MauiApp CreateMauiApp()
    {
        var mauiAppBuilder = MauiApp.CreateBuilder();

        mauiAppBuilder
            .UseMauiApp<App>()
            .UseMauiCommunityToolkit(options =>
            {
                options.SetShouldEnableSnackbarOnWindows(true);
            });

        mauiAppBuilder.AddSharedServices();
        mauiAppBuilder.AddViewModels();
        // These four pages are singletons through AddPage; the pages that RegisterSharedPages adds
        // afterwards are transient.
        AddPage<MauiMainPage>(mauiAppBuilder);
        AddPage<RootPage>(mauiAppBuilder);
        AddPage<SingleValueAndGaugePage>(mauiAppBuilder);
        AddPage<LicensePage>(mauiAppBuilder);
        mauiAppBuilder.RegisterSharedPages();

        // No services can be added after Build, and App is then resolved from this container with
        // its constructor's dependencies.
        return mauiAppBuilder.Build();
    }
}
