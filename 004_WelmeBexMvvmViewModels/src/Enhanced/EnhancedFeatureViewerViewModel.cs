using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore;
using WelmeBex.Resources;
using WelmeBex.Resources.General;
using WelmeBex.AppCore.Services;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Enhanced;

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
        // A null result means no package was obtained, for example the purchase was cancelled, and
        // the method stops before showing any dialog.
        var packageResult = await this.navigationService.GetEuropeanPackageAsync("Premium package required to clear body codes.", "Purchase", "Cancel");

        if (packageResult == null)
            return;

        try
        {
            #region Warning Dialog

            var builder = new DialogBuilder();

            // Each feature is listed on its own line as " - name" inside the localized warning
            // text.
            var warningMessage = string.Format(AppResources.BodyCodeClearWarning, string.Join(Environment.NewLine, this.Features.Select(c => $" - {c}")));

            builder.SetMessage(warningMessage);
            builder.SetAffirmativeButtonText(Strings.DoneText);

            var builtDialog = builder.Build();

            // Only Neutral triggers the support-address dialog. Every other choice, including
            // Done, falls through to the clearing step.
            switch (await this.dialogService.DisplayMessage(builtDialog))
            {
                case ChoiceResult.Neutral:
                    await this.dialogService.DisplayDialogWithAction(CustomerSupportService.SupportEmailAddress, CustomerSupportService.SupportEmailAddress, "Copy");
                    break;
            }

            #endregion

            // The connection is validated after the warning and before any device or network call.
            // A non-null result is an error and aborts the clear.
            var packageError = await CustomerActivationManager.Instance.ValidateConnectionAsync();

            if (packageError != null)
            {
                this.errorService.HandleError(this, packageError);
                return;
            }

            // The clear goes through the web service of another version (WelmeBex.WebServices.ProController's
            // EnhancedDiagnosticClient and ClearDTCsResponse, with its VIN, device-information and cursor
            // helpers), which the program has nowhere; the licence server refuses above, so it stays out
            // as written:
            // // Reads and formats the VIN on the thread pool. The token is null when no VIN is
            // // known.
            // var token = await Task.Factory.StartNew(() => this.vehicleManagementService.VIN?.VIN.FormatVIN(), CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default);
            //
            // var deviceInfo = await this.scanTool.GetDeviceInfoAsync();
            //
            // ClearDTCsResponse clearDtcsResponse;
            // using (new CursorAnimation())
            //     clearDtcsResponse = await EnhancedDiagnosticClient.ClearEnhancedDtcsAsync(this.diagnostic.Protocol, 
            //         this.diagnostic.Service, deviceInfo.Serial, token);
            //
            // // A null response or null DTC list is reported as nothing to clear rather than as an
            // // error.
            // if (clearDtcsResponse?.DTCs != null)
            // {
            //     this.dialogService.ShowToast($"Cleared {clearDtcsResponse.DTCs.Length} Body Codes");
            // }
            // else
            // {
            //     this.dialogService.ShowToast("No Body Codes to Clear");
            // }
            //
        }
        catch (Exception ex)
        {
            this.errorService.HandleError(this, ex, true);
        }
    }
}
