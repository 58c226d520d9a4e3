using System.Diagnostics;
using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Help;
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.OBD2;
using WelmeBex.OBD2.TroubleCodes;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Services;
using Strings = WelmeBex.Resources.General.Strings;

namespace WelmeBex.Mvvm.ViewModels.Diagnostics;

public partial class TroubleCodesViewModel : NameDetailsImageGroupScanToolViewModel
{
    private readonly INavigationService navigationService;
    private readonly IAnalyticsService analyticsService;
    private bool isOpeningDetailsPage;
    private bool areTroubleCodesAvailable;
    private TroubleCodeGroup? lastTroubleCodesRead;

    public TroubleCodesViewModel(ScanTool scanTool, IDialogService dialogService, IErrorService errorService, IMainThreadService mainThreadService,
        INavigationService navigationService, IAnalyticsService analyticsService)
        : base(scanTool, dialogService, errorService, mainThreadService)
    {
        this.navigationService = navigationService;
        this.analyticsService = analyticsService;
    }

    protected override bool DisplayWarningIfEngineRunning { get; set; }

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

    private bool CanClearCodes => CanRefresh;

    [RelayCommand(CanExecute = nameof(CanClearCodes))]
    private async Task ClearCodes()
    {
        // The clear is sent only once the user confirms it.
        if (!await dialogService.DisplayYesNoAlert(Strings.ClearTroubleCodesText, Strings.ClearTroubleCodesMessage))
        {
            return;
        }

        // Timing covers the clear itself.
        var start = Stopwatch.StartNew();
        UpdateStatus(Strings.ClearingTroubleCodesCaption);
        var refusals = await Task.Run(() => scanTool.TroubleCodes.ClearTroubleCodes(new ClearCodeOptions { IncludeGenericOBD2 = true }));
        var completed = refusals.Count == 0;
        if (completed)
        {
            // An empty group makes displayCodes show the dash placeholder row.
            var noTroubleCodes = new TroubleCodeGroup();
            LastTroubleCodesRead = noTroubleCodes;
            displayCodes(noTroubleCodes);
            await dialogService.DisplayOKAlert(Strings.ClearTroubleCodesText, "Trouble codes cleared");
        }
        else
        {
            // An ECU that kept its codes, such as while the engine runs, refused the clear.
            await dialogService.DisplayOKAlert(Strings.ClearTroubleCodesText, Strings.ClearTroubleCodesEngineRunningWarning);
        }

        // Analytics are logged whether or not the clear completed, with Success carrying the
        // outcome.
        TimeSpan elapsed = start.Elapsed;
        analyticsService.LogEvent(new AnalyticsEvent(CoreEvents.TroubleCodesCleared)
        {
            Duration = elapsed, Success = completed
        });
    }

    /// <summary>
    /// Availability is set to true even for an empty group, so the full-screen commands stay
    /// enabled with only the placeholder row shown.
    /// </summary>
    private void displayCodes(TroubleCodeGroup codes)
    {
        // One group for each status that has codes.
        var troubleRows = codes.Codes.GroupBy(code => code.Status)
            .Select(status => new NameDetailsImageGroup(status.Key.ToString(), status.Select(code => new TroubleCodeRow { Name = code.Code, Details = code.Description, Code = code })))
            .ToList();
        AreTroubleCodesAvailable = true;
        Items = troubleRows;

        // Rows were added, so no placeholder is needed.
        if (troubleRows.Count > 0)
            return;

        var dashes = new TroubleCodeRow()
        {
            Name = "--",
            Details = Strings.NoTroubleCodesText,
        };

        Items = [new NameDetailsImageGroup(Strings.TroubleCodesText, [dashes])];
    }

    /// <summary>
    /// A trouble code's row opens its details page.
    /// </summary>
    protected override async Task OnItemSelectedAsync(NameDetailsImageRow row)
    {
        if (isOpeningDetailsPage || row is not TroubleCodeRow { Code: TroubleCode code })
            return;

        isOpeningDetailsPage = true;
        await navigationService.TroubleCode.OpenTroubleCodeDetailsAsync(new TroubleCodeModel(code.Code, code.Description, code.Status.ToString(), code.ECU));
    }

    [RelayCommand(CanExecute = nameof(AreTroubleCodesAvailable))]
    private async Task OpenFullScreen()
    {
        // Guards against a second push from repeated taps; the flag is reset only when the page
        // appears again.
        if (isOpeningDetailsPage)
            return;

        isOpeningDetailsPage = true;
        await navigationService.TroubleCode.OpenTroubleCodesViewerAsync(lastTroubleCodesRead!);
    }

    [RelayCommand]
    private async Task DisplayHelp()
    {
        await navigationService.Help.OpenHelpPageAsync(HelpFile.TroubleCodes.TroubleCodeHelp, false);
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
    /// CanClearCodes follows the busy state, so the command re-queries it whenever that state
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
            // The full-screen command depends on this flag, so it is refreshed on every set.
            OpenFullScreenCommand.NotifyCanExecuteChanged();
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
}
