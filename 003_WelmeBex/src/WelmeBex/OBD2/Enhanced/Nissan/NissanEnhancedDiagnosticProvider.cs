/*
 * Supplies Nissan and Infiniti enhanced diagnostics from a Nissan database. Each database module
 * becomes one module, with no variant choice. A module's parameters and DTCs come from the
 * distinct documents of its vehicle links, and a module with no links gets neither. The
 * application protocol of the module's links decides whether the inherited helpers build the UDS
 * form of the keepalive, read-codes and clear-codes messages.
 */
using WelmeBex.Enhanced.Nissan.Database;
using WelmeBex.Enhanced.Nissan.Tables;
using WelmeBex.OBD2.Communications.Channels;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Logging;
using WelmeBex.OBD2.Messages;
using WelmeBex.OBD2.TroubleCodes;

namespace WelmeBex.OBD2.Enhanced.Nissan
{
    internal class NissanEnhancedDiagnosticProvider : EnhancedDiagnosticProvider
    {
	    private static readonly string NissanName = "NISSAN";
		private static readonly string InfinitiName = "INFINITI";
		private readonly NissanDatabase database;

		internal override string[] Manufacturers => new string[] { NissanEnhancedDiagnosticProvider.NissanName, NissanEnhancedDiagnosticProvider.InfinitiName };

        internal override PIDType ProvidedPIDType => PIDType.NissanEnhanced;

        /// <summary>
        /// Holds a negative response code value under one name per CAN variant: 0x7F for CAN123 and
        /// 0x11 for CANN.
        /// </summary>
        private static class NissanNegativeResponseCodes
		{
			internal static class CAN123
			{
                internal static readonly int ServiceNotSupportedInActiveDiagnosticSession = 0x7F;
			}

			internal static class CANN
			{
                internal static readonly int ServiceNotSupportedInActiveDiagnosticSession = 0x11;
			}
		}

        /// <summary>
        /// The first manufacturer, NISSAN, labels PIDs and placeholders, also for Infiniti
        /// vehicles.
        /// </summary>
        private string PlaceholderPIDManufacturerName => this.Manufacturers.FirstOrDefault();

        internal NissanEnhancedDiagnosticProvider(NissanDatabase database, IVehicleDatabaseProxy vehicleDatabaseProxy, MessageLog messageLog, int[] vehicleYears, string featureIdentifier)
            : base(database, vehicleDatabaseProxy, messageLog, vehicleYears, featureIdentifier)
        {
            this.database = database;
        }

        /// <summary>
        /// Each database module for the vehicle maps to exactly one module, in database order.
        /// </summary>
        internal override List<EnhancedModule> GetAvailableModules(WelmeBex.Enhanced.Common.Vehicle vehicle) =>
            this.database.GetModules((NissanVehicle)vehicle).Select(m => (EnhancedModule)new NissanEnhancedModule(m)).ToList();

        /// <summary>
        /// The parameters of each module's documents.
        /// </summary>
        internal override List<EnhancedPID> GetAvailablePIDs(WelmeBex.Enhanced.Common.Vehicle vehicle, IList<EnhancedModule> modules)
        {
            var pids = new List<EnhancedPID>();
            foreach (var module in modules.OfType<NissanEnhancedModule>())
            {
                // A null VehicleModules array yields no parameters; it must be tested before
                // DocumentIds, which would throw on null. Document ids are de-duplicated, so links
                // to documents 7, 7 and 9 load documents 7 and 9 once each.
                foreach (var parameter in (module.VehicleModules == null ? Enumerable.Empty<int>() : module.DocumentIds.Distinct()).SelectMany(this.database.GetParameters))
                {
                    var converter = new NissanParameterConverter(new WelmeBex.Enhanced.Nissan.Utilities.ParameterConverter(parameter));
                    // The PID keeps its module, a converter chain around the database parameter,
                    // and the unit category for the parameter's unit type.
                    var pid = new NissanEnhancedPID(parameter, module, this.PlaceholderPIDManufacturerName, converter, GetUnitCategory(parameter.UnitType));
                    module.Parameters.Add(pid);
                    pids.Add(pid);
                }
            }

            return pids;
        }

        /// <summary>
        /// The application protocol is taken from the module's vehicle links; a module without
        /// links reads as None and so uses the non-UDS form.
        /// </summary>
        private static bool IsUDS(EnhancedModule module) => ((NissanEnhancedModule)module).ApplicationProtocol == NissanApplicationProtocol.UDS;

        internal override VehicleMessage GetKeepaliveMessage(Channel channel, EnhancedModule module) => TesterPresentMessage(IsUDS(module));

        /// <summary>
        /// No Nissan module is reported as keeping historical codes.
        /// </summary>
        internal override bool SupportsHistoricalCodes(EnhancedModule module) => false;

        internal override IList<TroubleCode> ReadTroubleCodes(Channel channel, ScanTool scanTool, EnhancedModule module, EnhancedReadCodeOptions readCodeOptions, IDtcDescriptionProvider descriptionProvider)
        {
            var nissanModule = (NissanEnhancedModule)module;
            // Uses the same distinct-document rule as the parameters, so DTCs of a module with no
            // links come out empty.
            var dtcs = (nissanModule.VehicleModules == null ? Enumerable.Empty<int>() : nissanModule.DocumentIds.Distinct()).SelectMany(this.database.GetDTCs).ToList();
            return this.ReadTroubleCodes(channel, scanTool, module, readCodeOptions, IsUDS(module), dtcs.Select(d => (d.Code, d.Description)), descriptionProvider);
        }

        internal override VehicleMessage GetClearCodesMessage(Channel channel, EnhancedModule module) => ClearCodesMessage(IsUDS(module));

        protected override PID LoadPlaceholderPID(UniqueId placeholderId) => this.CreatePlaceholderPID(placeholderId, this.PlaceholderPIDManufacturerName);
    }
}
