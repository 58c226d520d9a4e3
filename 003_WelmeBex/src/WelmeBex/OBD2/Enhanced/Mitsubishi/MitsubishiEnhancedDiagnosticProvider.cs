using WelmeBex.Enhanced.Mitsubishi.Database;
using WelmeBex.OBD2.Communications.Channels;
using WelmeBex.OBD2.Parameters;
using WelmeBex.Resources;
using MitsubishiModule = WelmeBex.Enhanced.Mitsubishi.Tables.Module;

namespace WelmeBex.OBD2.Enhanced.Mitsubishi
{
    /// <summary>
    /// Enhanced diagnostics for Mitsubishi, with grouping of vehicle features and approval of
    /// elevated sessions.
    /// </summary>
    internal class MitsubishiEnhancedDiagnosticProvider : EnhancedDiagnosticProvider
	{
        private static readonly string MitsubishiName = "MITSUBISHI";
        /// <summary>
        /// The key is formed from the make name, giving "MITSUBISHIElevatedSessionApprovalKey".
        /// </summary>
        private static readonly string MitsubishiElevatedSessionApprovalKey = $"{MitsubishiEnhancedDiagnosticProvider.MitsubishiName}ElevatedSessionApprovalKey";

        private readonly MitsubishiDatabase database;

		internal override string[] Manufacturers => new string[] { MitsubishiEnhancedDiagnosticProvider.MitsubishiName };

        internal override PIDType ProvidedPIDType => PIDType.Enhanced;

        /// <summary>
        /// Exposes a database module's feature id as a vehicle feature.
        /// </summary>
        private class VehicleFeature : IVehicleFeature
        {
            private readonly MitsubishiModule databaseModule;

            public string Feature => this.databaseModule.FeatureID;
        }

        /// <summary>
        /// A feature group identified by a string group identifier.
        /// </summary>
        private class MitsubishiVehicleFeatureGroup : VehicleFeatureGroup
        {
            private readonly string groupIdentifier;

            internal string GroupIdentifier => this.groupIdentifier;
        }

        /// <summary>
        /// Records whether the user agreed to enter an elevated diagnostic session.
        /// </summary>
        private class MitsubishiElevatedSessionApproval
        {
            private bool userApprovedElevatedDiagnosticSession;

            internal bool UserApprovedElevatedDiagnosticSession
            {
                get => this.userApprovedElevatedDiagnosticSession;
                set => this.userApprovedElevatedDiagnosticSession = value;
            }
        }

        /// <summary>
        /// Uses the only manufacturer listed, which is Mitsubishi.
        /// </summary>
        private string PlaceholderPIDManufacturerName => this.Manufacturers.FirstOrDefault();
	}
}
