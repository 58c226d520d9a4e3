using Microsoft.Extensions.DependencyInjection;
using Plugin.InAppBilling;
using WelmeBex.AppCore.Services;
using WelmeBex.InAppPurchasing;
using WelmeBex.Mvvm.ViewModels.Enhanced;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Communications;
using Xunit;

namespace WelmeBex.Tests;

/// <summary>
/// The enhanced-diagnostics screens' view models over the app's vehicle and purchase services,
/// with the billing stand-in answering unpaid.
/// </summary>
[Collection(nameof(StoreAccount))]
public class ViewModelsEnhancedTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new class instance for each test, so each test gets its own temporary
    /// directory.
    /// </summary>
    private readonly string folder = Directory.CreateTempSubdirectory("enhancedviews").FullName;

    /// <summary>
    /// Deletes the directory and everything the services wrote into it.
    /// </summary>
    public void Dispose() => Directory.Delete(folder, true);

    [Fact]
    public async Task ClearingTheBodyCodesOfAnUnlicensedVehicleIsRefusedAtThePackageGate()
    {
        var purchases = new InAppPurchaseService(new ScanTool(), new InAppPurchasingTests.MessageLog(), new InAppPurchasingTests.AppFolders(folder), new InAppPurchasingTests.AppInformation(), null);
        await purchases.InitializeAsync();
        var dialogs = Answers.Of<IDialogService>();
        var errors = Answers.Of<IErrorService>();
        var vehicles = new VehicleManagementService(dialogs, Answers.Of<INavigationService>(), purchases);
        await vehicles.InitializeAsync(folder, "WelmeBex");
        // Adds a 2015 Outlander and makes it the active vehicle that the viewer works on.
        await vehicles.SetActiveVehicle(vehicles.AddNewVehicle(null, 2015, "Mitsubishi", "Outlander", null));
        var navigation = new OBDFusion.Services.NavigationService(new ServiceCollection().AddSingleton<IVehicleManagementService>(vehicles).AddSingleton(dialogs).BuildServiceProvider());
        var scanTool = new ScanTool();
        // Demo mode gives the scan tool a connection without hardware.
        await scanTool.Connection.ConnectAsync(InterfaceCommunicationType.DemoMode, null);

        var viewModel = new EnhancedFeatureViewerViewModel(scanTool, vehicles, dialogs, navigation, errors);
        await viewModel.ClearSelectedFeaturesCommand.ExecuteAsync(null);

        // The purchase is offered (and declined here); no warning, support address or clear follows.
        var prompt = Assert.Single(Answers.For(dialogs).Calls);
        // Args[1] holds the alert's message and Args[2] its first button text.
        Assert.Equal((nameof(IDialogService.DisplayTwoButtonAlert), "Premium package required to clear body codes.", "Purchase"), (prompt.Name, prompt.Args[1], prompt.Args[2]));
        Assert.Empty(Answers.For(errors).Calls);
    }

    /// <summary>
    /// A network viewer's row tapped opens the features once: the selection cleared after it (no row) opens nothing.
    /// </summary>
    [Fact]
    public async Task NetworkViewerOpensTheFeaturesOncePerRowTapped()
    {
        var (navigation, viewers) = (Answers.Of<INavigationService>(), Answers.Of<IVehicleEditorNavigation>());
        Answers.For(navigation).Results["get_" + nameof(INavigationService.VehicleEditor)] = viewers;
        var viewModel = new EnhancedNetworkViewerViewModel(new ScanTool(), navigation, Answers.Of<IVehicleManagementService>(), Answers.Of<IErrorService>());

        // An empty row counts as a tap.
        await viewModel.RowSelectedCommand.ExecuteAsync(new EnhancedModuleRow());
        await viewModel.RowSelectedCommand.ExecuteAsync(null);

        // Single proves that the null execution added no second call.
        Assert.Equal(nameof(IVehicleEditorNavigation.OpenEnhancedFeatureViewerAsync), Assert.Single(Answers.For(viewers).Calls).Name);
    }
}
