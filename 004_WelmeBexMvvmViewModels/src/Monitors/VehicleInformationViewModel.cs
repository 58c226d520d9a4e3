/*
 * Reads the Service 09 vehicle information off the UI thread and shows it as row groups. An
 * identification group comes first, followed by one group of tracking counters per ECU. Each
 * refresh builds the whole list before assigning it to Items, which replaces what was shown.
 */
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.OBD2;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Settings;

namespace WelmeBex.Mvvm.ViewModels.Monitors;

public class VehicleInformationViewModel : NameDetailsImageGroupScanToolViewModel
{
    private readonly Preferences preferences;

    public VehicleInformationViewModel(ScanTool scanTool, IDialogService dialogService, IErrorService errorService, IMainThreadService mainThreadService, Preferences preferences)
        : base(scanTool, dialogService, errorService, mainThreadService)
    {
        this.preferences = preferences;
    }

    /// <summary>
    /// Pinned to false; assignments are discarded.
    /// </summary>
    protected override bool DisplayWarningIfEngineRunning { get => false; set { } }

    protected override Task RefreshCore() => obtainInformationAsync();

    /// <summary>
    /// The results as read and shown; the refresh has already checked the engine state.
    /// </summary>
    private async Task<Service09Results> obtainInformationAsync()
    {
        Service09Results results = await Task.Run(scanTool.Service09.ReadResults);
        displayVehicleInformation(results);
        return results;
    }

    /// <summary>
    /// The identification (VIN, calibration IDs and CVNs) and each ECU's tracking counters.
    /// </summary>
    private void displayVehicleInformation(Service09Results results)
    {
        VehicleInformation information = results.VehicleInformation;
        // A missing VIN shows as a dash.
        var identification = new NameDetailsImageGroup("Vehicle identification", [new NameDetailsImageRow { Name = "VIN", Details = information.VehicleIdentificationNumber ?? "-" }]);
        // Calibration IDs and CVNs each get one row per entry, labelled with their ECU: an entry
        // from ECU ECM is labelled "Calibration ID (ECM)".
        identification.AddRange(information.CalibrationIds.Select(id => new NameDetailsImageRow { Name = "Calibration ID (" + id.EcuName + ")", Details = id.Value }));
        identification.AddRange(information.CalibrationVerificationNumbers.Select(cvn => new NameDetailsImageRow { Name = "CVN (" + cvn.EcuName + ")", Details = cvn.Value }));
        var groups = new List<NameDetailsImageGroup> { identification };
        // Counters arrive grouped by ECU name. Each group's key becomes the group title, and each
        // counter becomes a row whose value is shown through ToString.
        groups.AddRange(results.TrackingCounters.ByEcuName.Select(ecu => new NameDetailsImageGroup(ecu.Key, ecu.Select(counter => new NameDetailsImageRow { Name = counter.Description, Details = counter.Value.ToString() }))));
        // Assigned once, after every group is built, so the view never sees a partial list.
        Items = groups;
    }
}
