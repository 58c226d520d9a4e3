using WelmeBex.OBD2;
using WelmeBex.OBD2.Enhanced;
using WelmeBex.OBD2.Interfaces;
using WelmeBex.Utilities;
using WelmeBex.Utilities.VehicleManagement;
using CommunityToolkit.Mvvm.ComponentModel;
using WelmeBex.Resources;

namespace WelmeBex.AppCore.Services;

/// <summary>
/// Derives from VehicleManagementBase and supplies the three override hooks below, each with an
/// empty body, so these events cause no action in this class.
/// </summary>
public class VehicleManagementService : VehicleManagementBase, IVehicleManagementService
{
    #region classOverrides

    /// <summary>
    /// Receives the enhanced networks whose supported parameters need scanning; with an empty body,
    /// no scan is started from here.
    /// </summary>
    protected override void OnEnhancedDiagnosticSupportedPidScanRequired(EnhancedNetwork[] networks)
    {
    }

    protected override void OnIncompatibleDiagnosticDatabaseVersionDetected(IncompatibleDiagnosticDatabaseVersionEventArgs e)
    {
    }

    protected override void OnUnableToReadAndDetermineVinDueToUnsafeConditions()
    {
    }
    #endregion
}
