using System.Collections.Frozen;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.Accessibility;
using Microsoft.Maui.ApplicationModel.Communication;
using WelmeBex.AppCore.Help;
using WelmeBex.AppCore.Services;
using WelmeBex.Core.Extensions;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Enhanced;
using WelmeBex.OBD2.Interfaces;
using WelmeBex.OBD2.TroubleCodes;
using WelmeBex.Presentation.Printing;
using WelmeBex.Utilities;
using WelmeBex.Utilities.OBD2;
using WelmeBex.Utilities.Services;
using Preferences = WelmeBex.Utilities.Settings.Preferences;
using StringLookup = WelmeBex.Resources.AppResources;
using Strings = WelmeBex.Resources.General.Strings;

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
    private readonly IScanToolHelperService scanToolHelperService;
    private readonly IEmail contentEmail;
    private string showMenuMessage = string.Empty;

    public TroubleCodesViewModel(ScanTool scanTool, IDialogService dialogService, IErrorService errorService, IMainThreadService mainThreadService,
        INavigationService navigationService, IAnalyticsService analyticsService, IVehicleManagementService vehicleManagementService,
        IEnhancedDiagnosticService enhancedDiagnosticService, IAppInformationService appInformationService, Preferences preferences,
        IDirectoryService directoryService, IScanToolHelperService scanToolHelperService, IEmail contentEmail)
        : base(scanTool, dialogService, errorService, mainThreadService)
    {
        this.navigationService = navigationService;
        this.analyticsService = analyticsService;
        this.vehicleManagementService = vehicleManagementService;
        this.enhancedDiagnosticService = enhancedDiagnosticService;
        this.appInformationService = appInformationService;
        this.preferences = preferences;
        this.directoryService = directoryService;
        this.scanToolHelperService = scanToolHelperService;
        this.contentEmail = contentEmail;
    }

    protected override bool DisplayWarningIfEngineRunning
    {
        get => false;
        set
        {
            // Setting false leaves any earlier params in place; only true rewrites them.
#if false // The display parameters of the code reader's services (the challenge display's timeouts), another version's framework that this version has nowhere: the program's alerts stay until they are dismissed.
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
#endif
        }
    }

    /// <summary>
    /// Reads the stored, pending and permanent codes of every ECU, with their descriptions.
    /// </summary>
    protected override async Task RefreshCore()
    {
        UpdateStatus(Strings.ReadingTroubleCodesText);
        TroubleCodeGroup codes = await Task.Run(() => scanTool.TroubleCodes.ReadTroubleCodes(new ReadCodeOptions { IncludeGenericOBD2 = true }));
        LastTroubleCodesRead = codes;
        displayCodes(codes);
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
        var start = Stopwatch.StartNew();
        AvailableEnhancedModules availableEnhancedModules = await SendTesterPresents();
        // The clear runs with whatever the user left selected; an empty selection still reaches
        // ClearAllTroubleCodes.
        var clearCodeOptions = await chooseClearCodeOptions(availableEnhancedModules);

        var completed = await enhancedDiagnosticService.ClearAllTroubleCodes(clearCodeOptions, UpdateStatus);
        if (completed)
        {
            // An empty group makes displayCodes show the dash placeholder row.
            var noTroubleCodes = new TroubleCodeGroup();
            LastTroubleCodesRead = noTroubleCodes;
            displayCodes(noTroubleCodes);
            await dialogService.DisplayOKAlert(Strings.ClearTroubleCodesText, StringLookup.TroubleCodesCleared);
        }
        else
        {
            // No progress view shows a clear's status: a refused clear tells its last one (why).
            await dialogService.DisplayOKAlert(Strings.ClearTroubleCodesText, ProgressText);
        }

        // Analytics are logged whether or not the clear completed, with Success carrying the
        // outcome.
        TimeSpan elapsed = start.Elapsed;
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
            EnhancedModulesToInclude = multipleSelections.Selections
                .Select(item => ((ModuleMultipleOptionItem)item).Module.Address).ToHashSet(),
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
            Name = StringLookup.Dashes,
            Details = string.Empty,
            MainImageSource = appInformationService.ToolboxImageUri,
        };

        allModulesView.AddRow(dashes);
    }

    [FeatureGate(FeatureIds.TroubleCodeReading)]
    [RelayCommand]
    private async Task ShowMenu()
    {
        bool isConnected = scanTool.IsConnected;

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
        // The print window is the viewer of the codes last read, which this view model holds and
        // prints.
        await navigationService.TroubleCode.OpenTroubleCodesViewerAsync(lastTroubleCodesRead!);
        TroubleCodesViewModel viewModel = this;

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
            await navigationService.TroubleCode.OpenTroubleCodesViewerAsync(lastTroubleCodesRead!);
        }
    }

    [RelayCommand]
    private async Task DisplayHelp()
    {
        var uri = HelpFile.TroubleCodes.TroubleCodeHelp;
        await navigationService.Help.OpenHelpPageAsync(uri, false);
    }

    private void UpdateStatus(string statusMessage)
    {
        ProgressText = statusMessage;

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
            allModulesView.Select(row => row.Name).JoinItemsWith("\n"));
        await contentEmail.ComposeAsync(StringLookup.TroubleCodes, body);
    }

    /// <summary>
    /// A code's row opens its details page.
    /// </summary>
    protected override async Task OnItemSelectedAsync(NameDetailsImageRow row)
    {
        if (isOpeningDetailsPage || row is not TroubleCodeRow { Code: TroubleCode code })
            return;

        isOpeningDetailsPage = true;
        await navigationService.TroubleCode.OpenTroubleCodeDetailsAsync(new TroubleCodeModel(code.Code, code.Description, code.Status.ToString(), code.ECU));
    }

    [RelayCommand(CanExecute = nameof(AreTroubleCodesAvailable))]
    private Task OpenFullScreen() => openTroubleCodesWindow(false);

    [RelayCommand(CanExecute = nameof(AreTroubleCodesAvailable))]
    private Task OpenFullScreenForPrinting() => openTroubleCodesWindow(true);

    /// <summary>
    /// The codes of all the modules, as the page shows them.
    /// </summary>
    private TroubleCodeRowsView allModulesView => field ??= new TroubleCodeRowsView(this);

    /// <summary>
    /// Connects the scan tool when it is not connected, as the Connect button does; whether it is
    /// connected then.
    /// </summary>
    private async Task<bool> OnIsConnectingToScanner()
    {
        if (!scanTool.IsConnected)
            await scanToolHelperService.ConnectAsync();
        return scanTool.IsConnected;
    }

    /// <summary>
    /// Closes the page.
    /// </summary>
    private Task Close() => navigationService.PopAsync();

    /// <summary>
    /// Sends a tester present to each of the vehicle's enhanced modules, when its enhanced
    /// diagnostic is loaded: those that answer can have their codes cleared.
    /// </summary>
    private async Task<AvailableEnhancedModules> SendTesterPresents()
    {
        EnhancedDiagnostic? diagnostic = enhancedDiagnosticService.Manager.Diagnostic;
        IList<EnhancedModule> responding = diagnostic == null ? [] : (await Task.Run(() => diagnostic.ScanModuleNetworks(scanTool))).AffectedModules;
        return new AvailableEnhancedModules([.. responding], [.. responding.Where(module => CommunicationProtocolHelper.IsCAN(module.Protocol)).Select(module => module.Address)]);
    }

    /// <summary>
    /// Lets the user pick from each list of options that the params are given.
    /// </summary>
    private async Task DisplayChooseOptions(Action<ChooseOptionsParams> configure)
    {
        var displayParams = new ChooseOptionsParams();
        configure(displayParams);
        foreach (MultipleSelectionParams selections in displayParams.MultipleOptionSelections)
            await dialogService.DisplayMultipleOptionSelector(StringLookup.ChooseModulesToClear, selections.Options);
    }

    /// <summary>
    /// The page's presentation menu: its options under the menu's message. The option chosen is
    /// presented, but printing for help when it is excepted, and then the params' logic runs.
    /// </summary>
    private async Task ShowPresentationMenu(Action<PresentationParams> configure, bool exceptWhenPrintToPaperForHelp = false)
    {
        var presentationParams = new PresentationParams();
        configure(presentationParams);
        PresentationOption[] options = Enum.GetValues<PresentationOption>();
        string choice = await dialogService.DisplayActionSheetAsync(Strings.MenuText, showMenuMessage.Length > 0 ? showMenuMessage : null,
            Strings.CancelText, [.. options.Select(option => option.GetDescription())]);
        if (!options.Any(option => option.GetDescription() == choice))
            return;

        PresentationOption selectedOption = options.First(option => option.GetDescription() == choice);
        if (!(exceptWhenPrintToPaperForHelp && selectedOption == PresentationOption.PrintToPaperForHelp))
            await ShowMenuAndExecute(selectedOption);
        await presentationParams.OnAfterPresentationLogic(selectedOption);
    }

    /// <summary>
    /// Presents an option of the menu without asking: the codes shown are printed.
    /// </summary>
    public Task ShowMenuAndExecute(PresentationOption option) => shareToolDataAsPdfAsync(StringLookup.TroubleCodes);

    #region Nested type: ModuleMultipleOptionItem

    private class ModuleMultipleOptionItem : MultipleOptionItem
    {
        private readonly IModule module;

        [SetsRequiredMembers]
        internal ModuleMultipleOptionItem(IModule module) : base(module.Name, module.Description)
        {
            this.module = module;
        }

        internal IModule Module => module;
    }

    #endregion

    /// <summary>
    /// The enhanced modules that answered a tester present, and the addresses of those on CAN.
    /// </summary>
    private sealed record AvailableEnhancedModules(IList<IModule> RespondingModules, IList<EcuId> CanRespondingEcuIds);

    /// <summary>
    /// The rows shown: a group for each status.
    /// </summary>
    private sealed class TroubleCodeRowsView(TroubleCodesViewModel viewModel) : IEnumerable<TroubleCodeRow>
    {
        private readonly List<TroubleCodeRow> rows = [];

        /// <summary>
        /// Shows the rows in place of those shown before, and gives them.
        /// </summary>
        public List<TroubleCodeRow> AddRange(IEnumerable<TroubleCodeRow> newRows)
        {
            rows.Clear();
            rows.AddRange(newRows);
            viewModel.Items = TroubleCodeRows.ByStatus(rows, StringLookup.TroubleCodes);
            return [.. rows];
        }

        public void AddRow(TroubleCodeRow row) => AddRange([.. rows, row]);

        public IEnumerator<TroubleCodeRow> GetEnumerator() => rows.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
