using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Services;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Enhanced;
using WelmeBex.OBD2.TroubleCodes;
using WelmeBex.Resources;

namespace WelmeBex.Mvvm.ViewModels.Enhanced;

public partial class EnhancedFeatureViewerViewModel
{
    private readonly ScanTool scanTool;
    private readonly IVehicleManagementService vehicleManagementService;
    private readonly IDialogService dialogService;
    private readonly INavigationService navigationService;
    private readonly IErrorService errorService;
    private EnhancedDiagnostic diagnostic;
    private string[] features;

    public EnhancedFeatureViewerViewModel(ScanTool scanTool, IVehicleManagementService vehicleManagementService, IDialogService dialogService, INavigationService navigationService, IErrorService errorService)
    {
        this.scanTool = scanTool;
        this.vehicleManagementService = vehicleManagementService;
        this.dialogService = dialogService;
        this.navigationService = navigationService;
        this.errorService = errorService;
    }

    public string[] Features
    {
        get => this.features;
        private set => this.features = value;
    }

    /// <summary>
    /// False when Features is null or empty, because the null-conditional comparison yields false.
    /// </summary>
    public bool CanClearFeatures => this.Features?.Length > 0;

    public void Initialize(EnhancedDiagnostic enhancedDiagnostic)
    {
        this.diagnostic = enhancedDiagnostic;
        // The features are the diagnostic's modules, whose codes a clear removes.
        this.Features = enhancedDiagnostic.Modules.Select(module => module.Name).ToArray();
        this.ClearSelectedFeaturesCommand.NotifyCanExecuteChanged();
    }

    [RelayCommand(CanExecute = nameof(CanClearFeatures))]
    private async Task ClearSelectedFeaturesAsync()
    {
        // The features are cleared only for a vehicle whose enhanced diagnostics are licensed;
        // without the licence the extras are offered and nothing is cleared.
        var vehicle = this.vehicleManagementService.GetActiveVehicle();

        if (vehicle == null || !this.vehicleManagementService.HasLicensedEnhancedDiagnostics(vehicle.Year, vehicle.Make))
        {
            if (await this.dialogService.DisplayTwoButtonAlert(AppResources.ClearBodyCodesTitle, "Premium package required to clear body codes.", "Purchase", "Cancel"))
                await this.navigationService.Settings.OpenPurchaseExtrasPageAsync();
            return;
        }

        try
        {
            // Each feature is listed on its own line as " - name" inside the warning text.
            var warningMessage = string.Format(AppResources.BodyCodeClearWarning, string.Join(Environment.NewLine, this.Features.Select(c => $" - {c}")));

            if (!await this.dialogService.DisplayOKCancelAlert(AppResources.ClearBodyCodesTitle, warningMessage))
                return;

            // The connection is checked after the warning and before any vehicle request.
            if (!this.scanTool.IsConnected)
            {
                await this.dialogService.DisplayOKAlert(AppResources.ClearBodyCodesTitle, AppResources.ConnectToClearBodyCodes);
                return;
            }

            // The codes of the diagnostic's modules are cleared; a module that keeps its codes
            // refuses.
            var modules = this.diagnostic.Modules.Select(module => module.Address).ToHashSet();
            var refusals = await Task.Run(() => this.scanTool.TroubleCodes.ClearTroubleCodes(new ClearCodeOptions { EnhancedModulesToInclude = modules }));

            await this.dialogService.DisplayToast(refusals.Count == 0 ? $"Cleared {this.Features.Length} Body Codes" : "No Body Codes to Clear");
        }
        catch (Exception ex)
        {
            await this.errorService.ShowError(ex, AppResources.ClearBodyCodesTitle);
        }
    }
}
