using System.Collections.Frozen;
using System.Diagnostics.CodeAnalysis;
using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Services;
using WelmeBex.Debug;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.OBD2.Interfaces;
using WelmeBex.OBD2.TroubleCodes;
using WelmeBex.OBD2.VehicleManufacturers.GMGlobal;
using WelmeBex.OBD2.VehicleManufacturers.GMGlobal.Services.ToolPresets;
using WelmeBex.Presentation.Printing;
using WelmeBex.Services;
using WelmeBex.Settings;
using WelmeBex.Utilities.OBD2;
using WelmeBex.Utilities.Services;
using Preferences = WelmeBex.Utilities.Settings.Preferences;

namespace WelmeBex.Mvvm.ViewModels.Diagnostics;

public partial class TroubleCodesViewModel : NameDetailsImageGroupScanToolViewModel
{
    private readonly IVehicleManagementService vehicleManagementService;
    private readonly IEnhancedDiagnosticService enhancedDiagnosticService;
    private readonly IAppInformationService appInformationService;
    private readonly INavigationService navigationService;
    private readonly IAnalyticsService analyticsService;
    private readonly Preferences preferences;
    private readonly IDirectoryService directoryService;
    private bool isOpeningDetailsPage;
    private bool areTroubleCodesAvailable;
    private TroubleCodeGroup? lastTroubleCodesRead;

    protected override bool DisplayWarningIfEngineRunning
    {
        set
        {
            // Setting false leaves any earlier params in place; only true rewrites them.
            if (value)
            {
                // The return value of TryGetHandlerParams is ignored, so when no params are
                // registered the default of DisplayParams is used as the base.
                enhancedDiagnosticService.Services.TryGetHandlerParams<DisplayParams>(
                    CodeReaderServices.TroubleCodes.ChallengesDTC, out var predefinedDisplayParams);
                // A zero minimum and int.MaxValue maximum keep the challenge display up until the
                // user dismisses it, not for a timed window.
                var displayParams =
                    predefinedDisplayParams with { MinTimeoutMs = 0, MaxTimeoutMs = int.MaxValue };
                enhancedDiagnosticService.Services.SetHandlerParams(
                    CodeReaderServices.TroubleCodes.ChallengesDTC, displayParams);
            }
        }
    }

    private bool CanClearCodes => preferences.AdapterSupportsClearCodes;

    [FeatureGate(FeatureIds.TroubleCodeReading)]
    [RelayCommand(CanExecute = nameof(CanClearCodes))]
    private async Task ClearCodes()
    {
        // When no scanner connection is made the screen closes rather than offering a clear that
        // cannot be sent.
        bool isConnected = await OnIsConnectingToScanner();
        if (!isConnected) {
            await Close();
            return;
        }

        // Timing starts after connecting, so the logged duration covers module discovery, the
        // user's module choice and the clear itself.
        var start = HiResTimestamp.GetStart();
        AvailableEnhancedModules availableEnhancedModules = await SendTesterPresents();
        // The clear runs with whatever the user left selected; an empty selection still reaches
        // ClearAllTroubleCodes.
        var clearCodeOptions = await chooseClearCodeOptions(availableEnhancedModules);

        var completed = await enhancedDiagnosticService.ClearAllTroubleCodes(clearCodeOptions, UpdateStatus);
        if (completed)
        {
            // An empty group makes displayCodes show the dash placeholder row.
            var noTroubleCodes = new TroubleCodeGroup();
            displayCodes(noTroubleCodes);
            await contentDialog.Display(params1 =>
            {
                params1.Text = StringLookup.TroubleCodesCleared;
            });
        }

        // Analytics are logged whether or not the clear completed, with Success carrying the
        // outcome.
        TimeSpan elapsed = start.EllapsedTime;
        analyticsService.LogEvent(new AnalyticsEvent(CoreEvents.TroubleCodesCleared)
        {
            Duration = elapsed, Success = completed
        });
    }

    [ExcludeFromCodeCoverage]
    private async Task<ClearCodeOptions> chooseClearCodeOptions(AvailableEnhancedModules availableEnhancedModules)
    {
        // The same params object is handed to the dialog, so its Selections hold the user's picks
        // once the await returns.
        var multipleSelections = new MultipleSelectionParams(
            availableEnhancedModules.RespondingModules.Select(module => new ModuleMultipleOptionItem(module)));
        await DisplayChooseOptions(displayParams =>
        {
            displayParams.MultipleOptionSelections.AddSelections(multipleSelections);
        });
        var clearCodeOptions = new ClearCodeOptions()
        {
            HighSpeedCanPhysicalEcuIds = multipleSelections.Selections
                .Select(item => ((ModuleMultipleOptionItem)item).Module.EcuId).ToArray(),
            CanRespondingEcuAddresses = availableEnhancedModules.CanRespondingEcuIds.ToArray(),
            HighSpeedCanRespondersOnly = true,
        };

        return clearCodeOptions;
    }

    /// <summary>
    /// Availability is set to true even for an empty group, so the full-screen commands stay
    /// enabled with only the placeholder row shown.
    /// </summary>
    private void displayCodes(TroubleCodeGroup codes)
    {
        var troubleRows = allModulesView.AddRange(codes.AsTroubleRows);
        AreTroubleCodesAvailable = true;

        // Rows were added, so no placeholder is needed.
        if (troubleRows.Count > 0)
            return;

        var dashes = new TroubleCodeRow()
        {
            Title = StringLookup.Dashes,
            Details = string.Empty,
            PictureUri = appInformationService.ToolboxImageUri,
        };

        allModulesView.AddRow(dashes);
    }

    [FeatureGate(FeatureIds.TroubleCodeReading)]
    [RelayCommand]
    private async Task ShowMenu()
    {
        bool isConnected = await enhancedDiagnosticService.Communicator.IsConnected();

        // An empty message means connected; otherwise the menu shows a prompt to connect the
        // reader.
        showMenuMessage = isConnected ? string.Empty : StringLookup.ConnectTroubleCodeReader;

        await ShowPresentationMenu(presentationParams =>
        {
            presentationParams.AfterPresentationLogic += async (object? _, PresentationLogicEventArgs args) =>
            {
                if (args.SelectedOption == PresentationOption.PrintToPaperForHelp)
                    await DisplayHelp();
            };
        }, exceptWhenPrintToPaperForHelp:true);
    }

    private async ValueTask<bool> openTroubleCodesWindowForPrinting()
    {
        var result = await navigationService.PushAsync<TroubleCodesWindow>(code =>
        {
            // With no codes read yet the window keeps its default binding context.
            if (lastTroubleCodesRead != null)
                code.BindingContext = new TroubleCodesViewModel(lastTroubleCodesRead);
        });
        // The cast assumes the pushed window is bound to a TroubleCodesViewModel.
        TroubleCodesViewModel viewModel = (TroubleCodesViewModel)result.TargetViewModelBoundToWindow;

        await viewModel.ShowMenuAndExecute(PresentationOption.PrintToPaperForHelp);
        return true;
    }

    private async Task openTroubleCodesWindow(bool openForPrinting)
    {
        // Guards against a second push from repeated taps; the flag is reset only when the page
        // appears again.
        if (isOpeningDetailsPage)
            return;

        isOpeningDetailsPage = true;
        SemanticScreenReader.Announce(StringLookup.Opening + @" " + StringLookup.TroubleCodes);

        if (openForPrinting) {
            await openTroubleCodesWindowForPrinting();
        } else {
            await navigationService.PushAsync<TroubleCodesWindow>(_ =>
            {
                // Nothing is needed at this time.
            });
        }
    }

    [RelayCommand]
    private async Task DisplayHelp()
    {
        var uri = appInformationService.CommonLinks.TroubleCodesHelpUri;
        await navigationService.DisplayHelp(uri);
    }

    private void UpdateStatus(string statusMessage)
    {
        Status = statusMessage;

        // The dot prefix sets status messages apart from other event names in the analytics log.
        const string tenDots = "..........";
        string designator = tenDots + statusMessage;
        analyticsService.LogEvent(designator);
    }

    /// <summary>
    /// CanClearCodes reads a preference, so the command re-queries it whenever the busy state
    /// changes.
    /// </summary>
    protected override void OnIsBusyChanged(bool isBusy)
    {
        ClearCodesCommand.NotifyCanExecuteChanged();
    }

    private void globalizationChanged(object? o, EventArgs eventArgs)
    {
    }

    public bool AreTroubleCodesAvailable
    {
        get => areTroubleCodesAvailable;
        private set
        {
            areTroubleCodesAvailable = value;
            // Both full-screen commands depend on this flag, so they are refreshed on every set.
            OpenFullScreenCommand.NotifyCanExecuteChanged();
            OpenFullScreenForPrintingCommand.NotifyCanExecuteChanged();
        }
    }

    private TroubleCodeGroup? LastTroubleCodesRead
    {
        set => lastTroubleCodesRead = value;
    }

    protected override void AfterOnPageAppearing(bool didRefresh)
    {
        // Runs the globalization handler on every appearance, then re-enables opening the details
        // page.
        globalizationChanged(this, EventArgs.Empty);
        isOpeningDetailsPage = false;
    }

    [FeatureGate(FeatureIds.TroubleCodeReading)]
    [RelayCommand]
    private async Task Share()
    {
        string format =
            """
            Dear {0},
            Please review the following DTCs:
            {1}
            """;
        // Titles include the dash placeholder when no codes are shown, so the mail lists dashes
        // then.
        string body = string.Format(format, appInformationService.AppName,
            allModulesView.Select(row => row.Title).JoinItemsWith("\n"));
        await contentEmail.Compose(body);
    }

    #region Nested type: ModuleMultipleOptionItem

    private class ModuleMultipleOptionItem : MultipleOptionItem
    {
        private readonly IModule module;

        [SetsRequiredMembers]
        internal ModuleMultipleOptionItem(IModule module)
        {
            this.module = module;
        }

        internal IModule Module => module;
    }

    #endregion
}
