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
    private readonly string folder = Directory.CreateTempSubdirectory("enhancedviews").FullName;

    public void Dispose() => Directory.Delete(folder, true);

    [Fact]
    public async Task ClearingTheBodyCodesOfAnUnlicensedVehicleIsRefused()
    {
        var purchases = new InAppPurchaseService(new ScanTool(), new InAppPurchasingTests.MessageLog(), new InAppPurchasingTests.AppFolders(folder), new InAppPurchasingTests.AppInformation(), null);
        await purchases.InitializeAsync();
        var dialogs = Answers.Of<IDialogService>();
        var navigation = Answers.Of<INavigationService>();
        var settingsNavigation = Answers.Of<ISettingsNavigation>();
        Answers.For(navigation).Results["get_" + nameof(INavigationService.Settings)] = settingsNavigation;
        Answers.For(dialogs).Results[nameof(IDialogService.DisplayTwoButtonAlert)] = true;
        var vehicles = new VehicleManagementService(dialogs, navigation, purchases);
        await vehicles.InitializeAsync(folder, "WelmeBex");
        await vehicles.SetActiveVehicle(vehicles.AddNewVehicle(null, 2015, "Mitsubishi", "Outlander", null));
        var scanTool = new ScanTool();
        await scanTool.Connection.ConnectAsync(InterfaceCommunicationType.DemoMode, null);

        var viewModel = new EnhancedFeatureViewerViewModel(scanTool, vehicles, dialogs, navigation, Answers.Of<IErrorService>());
        await viewModel.ClearSelectedFeaturesCommand.ExecuteAsync(null);

        var prompt = Assert.Single(Answers.For(dialogs).Calls);
        Assert.Equal((nameof(IDialogService.DisplayTwoButtonAlert), "Premium package required to clear body codes."), (prompt.Name, prompt.Args[1]));
        Assert.Equal(nameof(ISettingsNavigation.OpenPurchaseExtrasPageAsync), Answers.For(settingsNavigation).Calls.Single().Name);
    }
}
