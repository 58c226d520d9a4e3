using CommunityToolkit.Maui;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Extensions.Logging;
using OBDFusion.Pages;
using OBDFusion.Pages.Gauges;
using OBDFusion.Pages.Settings;
using OBDFusion.Resources.Styles;
using OBDFusion.Services;
using OBDFusion.ViewModels;
using OBDFusion.Views;
using Plugin.StoreReview;
using WelmeBex.AppCore;
using WelmeBex.AppCore.Logging;
using WelmeBex.AppCore.PIDs;
using WelmeBex.AppCore.Services;
using WelmeBex.AppCore.Views;
using WelmeBex.Maui;
using WelmeBex.Maui.Crashing;
using WelmeBex.Maui.Images;
using WelmeBex.Maui.Views;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Settings;
using Syncfusion.Licensing;
using Syncfusion.Maui.Core.Hosting;
using Syncfusion.Maui.Toolkit.Hosting;

namespace OBDFusion;

public static partial class MauiProgram
{
    public static MauiApp CreateMauiApp()
    {
        var mauiAppBuilder = MauiApp.CreateBuilder();

        // App is resolved from the container, so every constructor parameter of App must be
        // registered below.
        mauiAppBuilder
            .UseMauiApp<App>()
            .UseMauiCommunityToolkit(options =>
            {
                options.SetShouldEnableSnackbarOnWindows(true);
            });

        // Shared services come first so view models and pages registered after them can depend on
        // them.
        mauiAppBuilder.AddSharedServices();
        mauiAppBuilder.AddViewModels();
        // These pages are singletons, so each is built once and reused on every navigation.
        AddPage<MauiMainPage>(mauiAppBuilder);
        AddPage<RootPage>(mauiAppBuilder);
        AddPage<SingleValueAndGaugePage>(mauiAppBuilder);
        AddPage<LicensePage>(mauiAppBuilder);
        mauiAppBuilder.RegisterSharedPages();

        return mauiAppBuilder.Build();
    }
}
