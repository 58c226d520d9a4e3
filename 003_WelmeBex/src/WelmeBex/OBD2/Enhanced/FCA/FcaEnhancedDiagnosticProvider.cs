/*
 * Supplies enhanced diagnostics for the FCA brands from an FcaDatabase. Modules for a vehicle are
 * read from the database and wrapped as FcaEnhancedModule objects. Their parameters then become
 * FcaEnhancedPID objects that are attached to each module and also returned together. Keepalive,
 * trouble-code reading and code clearing defer to the base provider, passing along whether the
 * module's application protocol is UDS.
 */
using WelmeBex.OBD2.Parameters;
using WelmeBex.Enhanced.FCA.Database;
using WelmeBex.Enhanced.FCA.Tables;
using WelmeBex.Enhanced.FCA.Utilities;
using WelmeBex.OBD2.Communications.Channels;
using WelmeBex.OBD2.Logging;
using WelmeBex.OBD2.Messages;
using WelmeBex.OBD2.TroubleCodes;
using Module = WelmeBex.Enhanced.FCA.Tables.Module;
using Parameter = WelmeBex.Enhanced.FCA.Tables.Parameter;

namespace WelmeBex.OBD2.Enhanced.FCA
{
    class FcaEnhancedDiagnosticProvider : EnhancedDiagnosticProvider
    {
        readonly static string FcaName = "FCA";
        readonly static string DodgeName = "DODGE";
        readonly static string RamName = "RAM";
        readonly static string ChryslerName = "CHRYSLER";
        readonly static string JeepName = "JEEP";
        readonly static string FiatName = FcaDatabase.AbbreviatedFiatName;
        readonly static string AlfaRomeoName = "ALFA-ROMEO";
        readonly FcaDatabase database;

        internal override string[] Manufacturers
        {
            get { return new string[] { FcaName, DodgeName, RamName, ChryslerName, JeepName, FiatName, AlfaRomeoName }; }
        }

        internal override PIDType ProvidedPIDType
        {
            get { return PIDType.FcaEnhanced; }
        }

        /// <summary>
        /// The FCA PID placeholder manufacturer name.
        /// </summary>
        string PlaceholderPIDManufacturerName
        {
            get { return FcaName; }
        }

        internal FcaEnhancedDiagnosticProvider(FcaDatabase database, IVehicleDatabaseProxy vehicleDatabaseProxy, MessageLog messageLog, int[] vehicleYears, string featureIdentifier)
            : base(database, vehicleDatabaseProxy, messageLog, vehicleYears, featureIdentifier)
        {
            this.database = database;
        }

        /// <summary>
        /// Casts the vehicle to FcaVehicle, so any other Vehicle subtype throws
        /// InvalidCastException. Each database module becomes one FcaEnhancedModule.
        /// </summary>
        internal override List<EnhancedModule> GetAvailableModules(WelmeBex.Enhanced.Common.Vehicle vehicle) =>
            database.GetModules((FcaVehicle)vehicle).Select(m => (EnhancedModule)new FcaEnhancedModule(m)).ToList();

        internal override List<EnhancedPID> GetAvailablePIDs(WelmeBex.Enhanced.Common.Vehicle vehicle, IList<EnhancedModule> modules)
        {
            var pids = new List<EnhancedPID>();
            // OfType skips modules that are not FcaEnhancedModule instead of failing, so a mixed
            // list yields PIDs only for the FCA modules.
            foreach (var module in modules.OfType<FcaEnhancedModule>())
            {
                foreach (var parameter in database.GetParameters(module.DatabaseModule))
                {
                    var converter = new ParameterConverter(parameter);
                    var pid = new FcaEnhancedPID(parameter, module, PlaceholderPIDManufacturerName, new FcaParameterConverter(converter), GetUnitCategory(converter.UnitType));
                    // Each call appends to module.Parameters as well as to the returned list, so
                    // calling twice for the same modules adds every PID a second time.
                    module.Parameters.Add(pid);
                    pids.Add(pid);
                }
            }

            return pids;
        }

        /// <summary>
        /// Casts without a type check, so a non-FCA module throws InvalidCastException. It reads
        /// the stored application protocol, not the IsUDSCompatible characteristic, although the
        /// module constructor sets both from the same row.
        /// </summary>
        static bool IsUDS(EnhancedModule module) => ((FcaEnhancedModule)module).ApplicationProtocol == FcaApplicationProtocol.UDS;

        internal override VehicleMessage GetKeepaliveMessage(Channel channel, EnhancedModule module) => TesterPresentMessage(IsUDS(module));

        internal override bool SupportsHistoricalCodes(EnhancedModule module) => false;

        internal override IList<TroubleCode> ReadTroubleCodes(Channel channel, ScanTool scanTool, EnhancedModule module, EnhancedReadCodeOptions readCodeOptions, IDtcDescriptionProvider descriptionProvider)
        {
            var dtcs = database.GetDTCs(((FcaEnhancedModule)module).DatabaseModule);
            // Turns the module's DTC rows into (code, description) pairs for the base
            // ReadTroubleCodes.
            return ReadTroubleCodes(channel, scanTool, module, readCodeOptions, IsUDS(module), dtcs.Select(d => (d.Code, d.Description)), descriptionProvider);
        }

        internal override VehicleMessage GetClearCodesMessage(Channel channel, EnhancedModule module) => ClearCodesMessage(IsUDS(module));

        protected override PID LoadPlaceholderPID(UniqueId placeholderId) => CreatePlaceholderPID(placeholderId, PlaceholderPIDManufacturerName);
    }
}
