using System.Threading.Tasks;
using WelmeBex.OBD2.Enhanced;
using WelmeBex.Utilities.VehicleManagement;

namespace WelmeBex.AppCore.Services
{
    /// <summary>
    /// Represents a service that provides enhanced diagnostic centric methods.
    /// </summary>
    public interface IEnhancedDiagnosticService
    {
        /// <summary>
        /// The enhanced diagnostic manager instance that is used to manage various enhanced diagnostic providers.
        /// </summary>
        IEnhancedDiagnosticManager Manager { get; }

        /// <summary>
        /// Readies the service at the app's start.
        /// </summary>
        void Initialize();

        /// <summary>
        /// Indicates whether the app supports enhanced diagnostic capabilities.
        /// </summary>
        bool SupportsEnhancedDiagnostics { get; }

        /// <summary>
        /// Indicates whether the enhanced diagnostic providers have been loaded.
        /// </summary>
        bool AreEnhancedDiagnosticsLoaded(Vehicle vehicle);

        /// <summary>
        /// Asynchronously loads the licensed diagnostic providers.
        /// </summary>
        /// <param name="vehicleDatabaseProxy">A vehicle database proxy to obtain the necessary vehicle information.</param>
        Task LoadLicensedDiagnosticProvidersAsync(IVehicleDatabaseProxy vehicleDatabaseProxy);

        /// <summary>
        /// Returns the enhanced diagnostic service with zero retries and skips OEM handshake
        /// in order to allow normal PID communications to be visible alongside enhanced PIDs.
        /// </summary>
        /// <returns>The enhanced diagnostic instance.</returns>
        EnhancedDiagnostic GetEnhancedDiagnosticWithConnectionRestrictions();

        /// <summary>
        /// Raised as the downloads of enhanced diagnostic content start and end.
        /// </summary>
        event EventHandler EnhancedDiagnosticDownloadStateChanged;

        /// <summary>
        /// Clears the generic OBD-II codes, and the codes of the enhanced modules that the options
        /// include, telling each step; true when every one was cleared.
        /// </summary>
        Task<bool> ClearAllTroubleCodes(WelmeBex.OBD2.TroubleCodes.ClearCodeOptions clearCodeOptions, Action<string> updateStatus);
    }
}
