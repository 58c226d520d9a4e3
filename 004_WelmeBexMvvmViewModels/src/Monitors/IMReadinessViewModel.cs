using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Services.VehicleInformation;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Mvvm.Core.Strings.Monitors;
using WelmeBex.OBD2;
using WelmeBex.Utilities.Settings;

namespace WelmeBex.Mvvm.ViewModels.Monitors;

public partial class IMReadinessViewModel : NameDetailsImageGroupScanToolViewModel
{
    private readonly Preferences preferences;
    private MonitorStatusInfoCollection lastReadMonitorStatus;
    private ReadinessStandard readinessStandard;

    protected override bool DisplayWarningIfEngineRunning { set { } }

    /// <summary>
    /// The standard is stored per vehicle under a VIN-keyed preference; with no current VIN the
    /// choice is not persisted.
    /// </summary>
    protected void SetReadinessStandard(ReadinessStandard standard)
    {
        if (CurrentVIN is string vin)
        {
            preferences.Set(Preferences.Context.Vehicle, VehiclePreferenceKeys.ReadinessStandard(vin), standard.ToXmlString());
        }
    }

    [RelayCommand]
    private async Task<MonitorStatusInfoCollection> showMenu()
    {
        // If we haven't yet loaded the last read monitor status or readiness standard, cancel
        if (lastReadMonitorStatus is null || readinessStandard is null)
        {
            return null;
        }

        // Only the first showing of the menu requires a selection; any redisplay after a failed
        // DTC view lets the user back out.
        bool requireSelection = true;

        // Loops only when the DTC display fails; every other path returns or throws.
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
                        if (readinessOption.StandardName != ReadinessStandard.ReadinessStandardName)
                        {
                            if (readinessOption.IsCustom)             // If we selected a custom standard
                            {
                                readinessStandard = ReadinessStandard.CustomStandard(readinessOption.StandardName);
                            }
                            else             // We selected an SAE standard
                            {
                                readinessStandard = ReadinessStandard.SAEStandard(readinessOption.StandardName);
                            }

                            // Persist before re-evaluating so the new standard survives if
                            // evaluation throws.
                            SetReadinessStandard(readinessStandard);
                            return showMonitorStatuses();
                        }
                        else
                        {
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
                            // Leaves the switch but stays in the loop, so the menu is shown again.
                            break;
                        }

                    // Only the two option types above are expected from the menu.
                    default:
                        throw new InvalidOperationException("Unknown readiness standard selected");
                }
            }
            else             // The user cancelled out of the menu
            {
                return lastReadMonitorStatus;
            }
        }
    }

    [RelayCommand]
    private async Task selectReadinessStandard()
    {
        // The chosen option is discarded here; only the menu's own handling takes effect.
        await displayReadinessStandardMenuAsync(false);
    }

    #region Classes
    //////////////////////////////////////////////////////////////////////////////////
    private class ReadinessStandardRow : NameDetailsImageRow
    {
        public ReadinessStandardRow()
        {
            Flags = DisplayFlags.DescriptionIsXaml;
        }
    }

    //////////////////////////////////////////////////////////////////////////////////
    private class ReadinessOptionItem : SingleOptionItem
    {
        private readonly string standardName;
        private readonly bool isCustom;

        internal required string StandardName { get => standardName; init => standardName = value; }
        internal required bool IsCustom { get => isCustom; init => isCustom = value; }
    }
    #endregion
}
