/*
 * Shows emissions readiness for each ECU and lets the user choose which readiness standard judges
 * it. A refresh reads the VIN off the UI thread. It then restores the standard saved under that
 * VIN, or takes the first listed one, reads every ECU's monitor status and builds one row group
 * per ECU. The fields lastReadMonitorStatus and readinessStandard are shared by the later steps.
 * Both commands rebuild the groups from the cached status without reading the vehicle again, and
 * the menu command does nothing until a refresh has filled both fields.
 */
using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Primitives;
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.OBD2;
using WelmeBex.OBD2.TroubleCodes;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Settings;

namespace WelmeBex.Mvvm.ViewModels.Monitors;

public partial class IMReadinessViewModel : NameDetailsImageGroupScanToolViewModel
{
    private bool noMonitorsSupported;
    private readonly Preferences preferences;
    /// <summary>
    /// Cached result of the last refresh. It is null until RefreshCore has run, and both commands
    /// check it before use.
    /// </summary>
    private MonitorStatusInfoCollection lastReadMonitorStatus;
    /// <summary>
    /// The standard the rows are judged by. It is set on refresh and by either command, and saved
    /// per VIN through SetReadinessStandard.
    /// </summary>
    private ReadinessStandard readinessStandard;

    public IMReadinessViewModel(ScanTool scanTool, IDialogService dialogService, IErrorService errorService, IMainThreadService mainThreadService, Preferences preferences)
        : base(scanTool, dialogService, errorService, mainThreadService)
    {
        this.preferences = preferences;
    }

    public event Action<IMReadinessViewModel, bool>? NoMonitorsSupportedChanged;

    public bool NoMonitorsSupported
    {
        get => noMonitorsSupported;
        set => SetProperty(ref noMonitorsSupported, value);
    }

    /// <summary>
    /// Pinned to false; assignments are discarded.
    /// </summary>
    protected override bool DisplayWarningIfEngineRunning { get => false; set { } }

    private string? CurrentVIN { get; set; }

    /// <summary>
    /// Reads the VIN, the standard chosen for it and every ECU's monitor status.
    /// </summary>
    protected override async Task RefreshCore()
    {
        CurrentVIN = await Task.Run(scanTool.Service09.ReadVin);
        // With no VIN there is nothing to key a saved choice on, so the lookup is skipped and
        // standardName stays null.
        string? standardName = CurrentVIN is string vin ? preferences.Get<string?>(ReadinessStandardKey(vin), null) : null;
        // Falls back to the first listed standard when nothing was saved or when no standard
        // matches the saved name.
        readinessStandard = EmissionsReadiness.ReadinessStandards.FirstOrDefault(standard => standard.Name == standardName) ?? EmissionsReadiness.ReadinessStandards[0];
        // Read only after the standard is settled, because showMonitorStatuses needs both fields.
        lastReadMonitorStatus = await Task.Run(scanTool.TroubleCodes.ReadMonitorStatus);
        showMonitorStatuses();
    }

    /// <summary>
    /// Saved choices are kept per vehicle: VIN ABC123 maps to the key ReadinessStandard_ABC123.
    /// </summary>
    private static string ReadinessStandardKey(string vin) => "ReadinessStandard_" + vin;

    /// <summary>
    /// One group per ECU: the verdict of the chosen standard, the MIL, the stored codes and each
    /// monitor's status.
    /// </summary>
    private MonitorStatusInfoCollection showMonitorStatuses()
    {
        // Items is replaced whole on each call, so changing the standard rebuilds every group from
        // the cached status.
        Items = lastReadMonitorStatus.Select(info =>
        {
            var notReadyMonitors = new List<string>();
            // IsReady fills the list with strings that are joined with commas into the detail
            // text; entries A and B give "Not ready: A, B".
            bool isReady = info.MonitorStatus.IsReady(readinessStandard, notReadyMonitors);
            var rows = new List<NameDetailsImageRow>
            {
                new ReadinessStandardRow { Name = readinessStandard.Name, Details = isReady ? "Ready" : "Not ready: " + string.Join(", ", notReadyMonitors) },
                new() { Name = "MIL", Details = info.IsMILOn ? "On" : "Off" },
                new() { Name = "Stored trouble codes", Details = info.NumberOfTroubleCodes.ToString() },
            };
            // After the three summary rows comes one row per monitor test, with its status shown
            // through ToString.
            rows.AddRange(info.MonitorStatus.GetTests().Select(test => new NameDetailsImageRow { Name = test.Name, Details = test.Status.ToString() }));
            // Groups are titled by ECU name, or by the ECU id when the name is null or empty.
            return new NameDetailsImageGroup(string.IsNullOrEmpty(info.EcuName) ? info.EcuId.ToString() : info.EcuName, rows);
        }).ToList();
        // Listeners get true when the status read returned no ECUs.
        NoMonitorsSupportedChanged?.Invoke(this, !lastReadMonitorStatus.Any);
        // Returned so the menu command can hand back the collection it just displayed.
        return lastReadMonitorStatus;
    }

    private async Task<SingleOptionItem> displayReadinessStandardMenuAsync(bool requireSelection)
    {
        // Every standard is offered, followed by one extra entry that reads the trouble codes
        // instead of choosing a standard.
        var options = EmissionsReadiness.ReadinessStandards
            .Select(standard => (SingleOptionItem)new ReadinessOptionItem { Name = standard.Name, Option = standard, StandardName = standard.Name, IsCustom = standard.IsCustom })
            .Append(new DiagnosticTroubleCodesOptionItem { Name = "Trouble codes", Option = lastReadMonitorStatus });
        // When requireSelection is true, the dialog has no cancel button.
        return await dialogService.DisplaySingleOptionSelector("Readiness standard", options, new SingleOptionSelectorDialogOptions { DisplayCancelButton = !requireSelection });
    }

    /// <summary>
    /// Reads the stored, pending and permanent codes and shows them; false when the read fails.
    /// </summary>
    private async Task<bool> displayDiagnosticTroubleCodesAsync()
    {
        try
        {
            // The read includes generic OBD-II codes and runs off the UI thread.
            TroubleCodeGroup codes = await Task.Run(() => scanTool.TroubleCodes.ReadTroubleCodes(new ReadCodeOptions { IncludeGenericOBD2 = true }));
            await dialogService.DisplayOKAlert("Trouble codes", !codes.HasCodes ? "No trouble codes" : string.Join("\n", codes.Codes.Select(code => code.Code + " " + code.Description)));
            return true;
        }
        catch (Exception ex)
        {
            // Any exception from the read or from the alert lands here, so the caller can show the
            // menu again.
            await errorService.ShowError(ex);
            return false;
        }
    }

    protected void SetReadinessStandard(ReadinessStandard standard)
    {
        // Without a VIN nothing is saved, and the next refresh falls back as it does when no
        // choice was stored.
        if (CurrentVIN is string vin)
        {
            preferences.Set(ReadinessStandardKey(vin), standard.Name);
        }
    }

    /// <summary>
    /// Generated as ShowMenuCommand. It returns null before the first refresh. Otherwise it returns
    /// the cached status, rebuilt when a new standard was picked.
    /// </summary>
    [RelayCommand]
    private async Task<MonitorStatusInfoCollection> showMenu()
    {
        // If we haven't yet loaded the last read monitor status or readiness standard, cancel
        if (lastReadMonitorStatus is null || readinessStandard is null)
        {
            return null;
        }

        bool requireSelection = true;

        // Loops only when the trouble-code read fails; every other path returns.
        while (true)
        {
            SingleOptionItem selectedOption = await displayReadinessStandardMenuAsync(requireSelection);

            // If the user didn't cancel out of the menu
            if (selectedOption is not null)
            {
                requireSelection = false;            // We're only referred back here if no standards apply and the user selects to display the DTCs

                switch (selectedOption)
                {
                    // If they selected a standard
                    case ReadinessOptionItem readinessOption:
                        // If the selected readiness standard is new
                        if (readinessOption.StandardName != readinessStandard.Name)
                        {
                            // Custom standards stand in the same list as the SAE ones.
                            readinessStandard = (ReadinessStandard)readinessOption.Option;

                            SetReadinessStandard(readinessStandard);
                            return showMonitorStatuses();
                        }
                        else
                        {
                            // Picking the current standard again (compared by name) leaves the
                            // rows as they are.
                            return lastReadMonitorStatus;
                        }

                    // If the user wants to read the DTCs
                    case DiagnosticTroubleCodesOptionItem dtc:
                        // If we successfully displayed the diagnostic trouble codes
                        if (await displayDiagnosticTroubleCodesAsync())
                        {
                            return lastReadMonitorStatus;
                        }
                        else             // Re-display the menu
                        {
                            // Leaves the switch but not the loop, so the menu is shown again, this
                            // time with a cancel button.
                            break;
                        }

                    default:
                        // Reached only by an option of a type that
                        // displayReadinessStandardMenuAsync does not build.
                        throw new InvalidOperationException("Unknown readiness standard selected");
                }
            }
            else             // The user cancelled out of the menu
            {
                return lastReadMonitorStatus;
            }
        }
    }

    /// <summary>
    /// Generated as SelectReadinessStandardCommand. This menu can be cancelled. The trouble-code
    /// entry has no effect here, because only a standard option passes the check below.
    /// </summary>
    [RelayCommand]
    private async Task selectReadinessStandard()
    {
        // Applies, persists and re-evaluates a newly chosen standard.
        SingleOptionItem selectedOption = await displayReadinessStandardMenuAsync(false);
        if (selectedOption is ReadinessOptionItem readinessOption
            && (readinessStandard is null || readinessOption.StandardName != readinessStandard.Name))
        {
            readinessStandard = (ReadinessStandard)readinessOption.Option;
            SetReadinessStandard(readinessStandard);
            // Rows are rebuilt only once a status has been read.
            if (lastReadMonitorStatus is not null)
                showMonitorStatuses();
        }
    }

    #region Classes
    //////////////////////////////////////////////////////////////////////////////////
    private class ReadinessStandardRow : NameDetailsImageRow
    {
        public ReadinessStandardRow()
        {
        }
    }

    //////////////////////////////////////////////////////////////////////////////////
    private class ReadinessOptionItem : SingleOptionItem
    {
        private readonly string standardName;
        private readonly bool isCustom;

        /// <summary>
        /// Holds the standard's name, so that choices are compared with the current standard by
        /// name rather than by object.
        /// </summary>
        internal required string StandardName { get => standardName; init => standardName = value; }
        internal required bool IsCustom { get => isCustom; init => isCustom = value; }
    }

    //////////////////////////////////////////////////////////////////////////////////
    private class DiagnosticTroubleCodesOptionItem : SingleOptionItem
    {
    }
    #endregion
}
