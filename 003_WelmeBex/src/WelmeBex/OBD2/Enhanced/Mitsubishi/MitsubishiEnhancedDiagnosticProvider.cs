/*
 * Supplies Mitsubishi enhanced diagnostics from a Mitsubishi database. Modules are built per
 * vehicle, keeping one feature variant for each group of module variants. Each module's parameters
 * become PIDs wrapped in a converter chain. Trouble codes are read against the DTC table named by
 * the module's data document, filtered by model year. Whether a module's database entry says UDS
 * selects the form of the keepalive, read-codes and clear-codes messages made by inherited
 * helpers. GetAvailablePIDs only gives parameters to Mitsubishi modules, so it expects the list
 * built by GetAvailableModules.
 */
using WelmeBex.Enhanced.Mitsubishi.Database;
using WelmeBex.OBD2.Communications.Channels;
using WelmeBex.OBD2.Parameters;
using WelmeBex.Enhanced.Mitsubishi;
using WelmeBex.Enhanced.Mitsubishi.Tables;
using WelmeBex.OBD2.Logging;
using WelmeBex.OBD2.Messages;
using WelmeBex.OBD2.TroubleCodes;
using MitsubishiModule = WelmeBex.Enhanced.Mitsubishi.Tables.Module;

namespace WelmeBex.OBD2.Enhanced.Mitsubishi
{
    internal class MitsubishiEnhancedDiagnosticProvider : EnhancedDiagnosticProvider
	{
        private static readonly string MitsubishiName = "MITSUBISHI";
        /// <summary>
        /// The key is formed from the manufacturer name followed by the fixed suffix.
        /// </summary>
        private static readonly string MitsubishiElevatedSessionApprovalKey = $"{MitsubishiEnhancedDiagnosticProvider.MitsubishiName}ElevatedSessionApprovalKey";

        private readonly MitsubishiDatabase database;

		internal override string[] Manufacturers => new string[] { MitsubishiEnhancedDiagnosticProvider.MitsubishiName };

        internal override PIDType ProvidedPIDType => PIDType.MitsubishiEnhanced;

        internal MitsubishiEnhancedDiagnosticProvider(MitsubishiDatabase database, IVehicleDatabaseProxy vehicleDatabaseProxy, MessageLog messageLog, int[] vehicleYears, string featureIdentifier)
            : base(database, vehicleDatabaseProxy, messageLog, vehicleYears, featureIdentifier)
        {
            this.database = database;
        }

        /// <summary>
        /// One module per module of the vehicle's data documents. Where a module comes in several
        /// feature variants, the variant the user chose for the vehicle is taken, else the first.
        /// </summary>
        internal override List<EnhancedModule> GetAvailableModules(WelmeBex.Enhanced.Common.Vehicle vehicle)
        {
            // Without a vehicle database proxy, or when it loads nothing, the list is empty and
            // every group falls back to its first variant.
            var chosenFeatures = VehicleDatabaseProxy?.Load<MitsubishiVehicleFeature>() ?? new List<MitsubishiVehicleFeature>();
            var modules = new List<EnhancedModule>();
            // Database modules sharing one module metadata id are variants of one module; each
            // group is resolved independently.
            foreach (var group in database.GetModules((MitsubishiVehicle)vehicle).GroupBy(m => m.VehicleDataDocument.ModuleMetaDataId))
            {
                var groupIdentifier = group.Key.ToString();
                // A saved choice counts only if its group identifier matches and some variant in
                // the group has that feature. For example, with variants "A" and "B" and a saved
                // "B", B is taken. A saved "C" is ignored and the first variant's feature is used
                // instead.
                var feature = chosenFeatures.FirstOrDefault(f => f.GroupIdentifier == groupIdentifier && group.Any(m => new VehicleFeature(m).Feature == f.Feature))?.Feature
                    ?? new VehicleFeature(group.First()).Feature;
                // Every variant in the group with the chosen feature becomes a module, so more
                // than one can be added when several share that feature.
                modules.AddRange(group.Where(m => new VehicleFeature(m).Feature == feature).Select(m => new MitsubishiEnhancedModule(m)));
            }

            return modules;
        }

        internal override List<EnhancedPID> GetAvailablePIDs(WelmeBex.Enhanced.Common.Vehicle vehicle, IList<EnhancedModule> modules)
        {
            var pids = new List<EnhancedPID>();
            foreach (var module in modules.OfType<MitsubishiEnhancedModule>())
            {
                foreach (var parameter in database.GetParameters(module.DatabaseModule))
                {
                    // The database parameter is wrapped in the shared converter, then in the
                    // Mitsubishi converter; its unit type picks the unit category.
                    var pid = new MitsubishiEnhancedPID(parameter, module, new MitsubishiParameterConverter(new WelmeBex.Enhanced.Mitsubishi.Utilities.ParameterConverter(parameter)), GetUnitCategory(parameter.UnitType));
                    // Each PID is added both to its module's Parameters and to the returned list,
                    // so calling this twice for the same modules adds duplicates to the modules.
                    module.Parameters.Add(pid);
                    pids.Add(pid);
                }
            }

            return pids;
        }

        /// <summary>
        /// Casts to the Mitsubishi module, so it throws for any other module type passed in.
        /// </summary>
        private static bool IsUDS(EnhancedModule module) => ((MitsubishiEnhancedModule)module).DatabaseModule.EnhancedApplicationProtocol == MitsubishiApplicationProtocol.UDS;

        internal override VehicleMessage GetKeepaliveMessage(Channel channel, EnhancedModule module) => TesterPresentMessage(IsUDS(module));

        /// <summary>
        /// No Mitsubishi module is reported as keeping historical codes.
        /// </summary>
        internal override bool SupportsHistoricalCodes(EnhancedModule module) => false;

        internal override IList<TroubleCode> ReadTroubleCodes(Channel channel, ScanTool scanTool, EnhancedModule module, EnhancedReadCodeOptions readCodeOptions, IDtcDescriptionProvider descriptionProvider)
        {
            // The year is compared as text against each DTC's Years field.
            var year = ((MitsubishiEnhancedModule)module).DatabaseModule.VehicleYear.ToString();
            // A DTC with empty Years applies to every year. Otherwise Years must contain the year
            // as a substring, e.g. "2015,2016" matches 2016.
            var dtcs = database.GetDTCs(((MitsubishiEnhancedModule)module).DatabaseModule.VehicleDataDocument.DtcType)
                .Where(d => string.IsNullOrEmpty(d.Years) || d.Years.Contains(year));
            return ReadTroubleCodes(channel, scanTool, module, readCodeOptions, IsUDS(module), dtcs.Select(d => (d.Code, d.Description)), descriptionProvider);
        }

        internal override VehicleMessage GetClearCodesMessage(Channel channel, EnhancedModule module) => ClearCodesMessage(IsUDS(module));

        protected override PID LoadPlaceholderPID(UniqueId placeholderId) => CreatePlaceholderPID(placeholderId, PlaceholderPIDManufacturerName);

        /// <summary>
        /// Exposes a database module's feature, taken from its vehicle data document, through
        /// IVehicleFeature, so variant choice compares features uniformly.
        /// </summary>
        private class VehicleFeature : IVehicleFeature
        {
            private readonly MitsubishiModule databaseModule;

            internal VehicleFeature(MitsubishiModule databaseModule)
            {
                this.databaseModule = databaseModule;
            }

            public string Feature => this.databaseModule.VehicleDataDocument.VehicleFeature;
        }

        private class MitsubishiVehicleFeatureGroup : VehicleFeatureGroup
        {
            private readonly string groupIdentifier;

            internal string GroupIdentifier => this.groupIdentifier;
        }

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
        /// The first manufacturer name, MITSUBISHI, labels placeholder PIDs.
        /// </summary>
        private string PlaceholderPIDManufacturerName => this.Manufacturers.FirstOrDefault();
	}
}
