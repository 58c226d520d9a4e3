using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using WelmeBex.AppCore.Primitives;
using WelmeBex.OBD2.Enhanced;
using WelmeBex.Utilities.VehicleManagement;
using WelmeBex.Utilities.VehicleReporting;

namespace WelmeBex.AppCore.Services;

/// <summary>
/// IVehicleEditorNavigation
/// </summary>
public interface IVehicleEditorNavigation
{
    /// <summary>
    /// Opens the vehicle editor.
    /// </summary>
    /// <param name="displayModal">if set to <c>true</c> [display modal].</param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    Task OpenVehicleEditorAsync(bool displayModal);

    /// <summary>
    /// Opens the manually add vehicle page.
    /// </summary>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    Task<ManuallyAddVehicleResult> OpenManuallyAddVehiclePageAsync();

    /// <summary>
    /// Opens the enhanced network viewer.
    /// </summary>
    /// <param name="vehicle">The vehicle.</param>
    /// <param name="diagnostic">The diagnostic.</param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    Task OpenEnhancedNetworkViewerAsync(
        Vehicle vehicle,
        EnhancedDiagnostic diagnostic);

    /// <summary>
    /// Opens the enhanced feature viewer.
    /// </summary>
    /// <param name="diagnostic">The diagnostic.</param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    Task OpenEnhancedFeatureViewerAsync(EnhancedDiagnostic diagnostic);

    /// <summary>
    /// Opens the supported pids viewer.
    /// </summary>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    Task OpenSupportedPidsViewerAsync(List<EcuSupportedItemsViewModel> supportedSaePids);
}
