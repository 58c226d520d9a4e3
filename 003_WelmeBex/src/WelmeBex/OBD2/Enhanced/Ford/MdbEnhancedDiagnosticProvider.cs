/*
 * Shared base for the Ford and Mazda enhanced providers, which read the same MDB database layout.
 * Modules for a vehicle come from the database and are built by the subclass. PIDs are then made
 * from each module's parameter rows and added both to the module and to the returned list.
 * Keepalive, trouble-code reading and clearing go to the base provider together with the module's
 * IsUDSCompatible flag.
 */
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Parameters;
using WelmeBex.Enhanced.Ford.Database;
using WelmeBex.Enhanced.Ford.Tables;
using WelmeBex.OBD2.Communications.Channels;
using WelmeBex.OBD2.Logging;
using WelmeBex.OBD2.Messages;
using WelmeBex.OBD2.TroubleCodes;

namespace WelmeBex.OBD2.Enhanced.Ford
{
    internal abstract class MdbEnhancedDiagnosticProvider : EnhancedDiagnosticProvider
    {
        readonly MdbDatabase database;

        protected abstract string PlaceholderPIDManufacturerName { get; }
        /// <summary>
        /// Subclasses build their module type from a row, passing GetCharacteristics(row.Protocol).
        /// For example, MSCAN_14229 yields MS_CAN_11, UDS true and 125000 baud, while SCP yields
        /// SAEJ1850PWM, UDS false and 500000 baud, because only the two MS-CAN values lower the
        /// rate.
        /// </summary>
        protected abstract EnhancedModule CreateNewEnhancedModule(IModule documentModule);

        protected MdbEnhancedDiagnosticProvider(MdbDatabase database, IVehicleDatabaseProxy vehicleDatabaseProxy, MessageLog messageLog, int[] vehicleYears, string featureIdentifier)
            : base(database, vehicleDatabaseProxy, messageLog, vehicleYears, featureIdentifier)
        {
            this.database = database;
        }

        /// <summary>
        /// Communication characteristics of a module by its protocol: 11-bit CAN on the high- or
        /// medium-speed bus, else ISO 9141 or J1850 PWM (SCP).
        /// </summary>
        protected static ModuleCommunicationCharacteristics GetCharacteristics(FordProtocol protocol) => new ModuleCommunicationCharacteristics
        {
            Protocol = protocol switch
            {
                FordProtocol.HSCAN or FordProtocol.HSCAN_14229 => CommunicationProtocol.ISO15765_4CAN_11_500,
                FordProtocol.MSCAN or FordProtocol.MSCAN_14229 => CommunicationProtocol.MS_CAN_11,
                FordProtocol.SCP => CommunicationProtocol.SAEJ1850PWM,
                _ => CommunicationProtocol.ISO9141_2
            },
            IsUDSCompatible = protocol is FordProtocol.HSCAN_14229 or FordProtocol.MSCAN_14229,
            CAN = new CANEnhancedCommunicationCharacteristics { BaudRate = protocol is FordProtocol.MSCAN or FordProtocol.MSCAN_14229 ? 125000 : 500000 }
        };

        /// <summary>
        /// Casts the vehicle to BaseVehicle, so a vehicle of another type throws
        /// InvalidCastException.
        /// </summary>
        internal override List<EnhancedModule> GetAvailableModules(WelmeBex.Enhanced.Common.Vehicle vehicle) =>
            database.GetModules((BaseVehicle)vehicle).Select(CreateNewEnhancedModule).ToList();

        internal override List<EnhancedPID> GetAvailablePIDs(WelmeBex.Enhanced.Common.Vehicle vehicle, IList<EnhancedModule> modules)
        {
            var pids = new List<EnhancedPID>();
            foreach (var module in modules)
            {
                // Each row comes with its converter data, and both go into one ParameterConverter.
                // The PID type is the subclass's ProvidedPIDType, so Mazda modules get
                // FordEnhancedPID objects that report MazdaEnhanced.
                foreach (var (parameter, converters) in database.GetParameters(DatabaseModule(module)))
                {
                    var converter = new WelmeBex.Enhanced.Ford.Utilities.ParameterConverter(parameter, converters);
                    var pid = new Ford.FordEnhancedPID(parameter, module, PlaceholderPIDManufacturerName, ProvidedPIDType, new Ford.FordParameterConverter(converter), GetUnitCategory(converter.UnitType));
                    // Appends to module.Parameters, so a second call for the same modules adds
                    // each PID again.
                    module.Parameters.Add(pid);
                    pids.Add(pid);
                }
            }

            return pids;
        }

        /// <summary>
        /// Any module that is not a FordEnhancedModule is cast to MazdaEnhancedModule, so a module
        /// of a third type throws InvalidCastException.
        /// </summary>
        static Module DatabaseModule(EnhancedModule module) => module is FordEnhancedModule ford ? ford.DatabaseModule : ((Mazda.MazdaEnhancedModule)module).DatabaseModule;

        /// <summary>
        /// True only for HSCAN_14229 and MSCAN_14229 modules, as set by GetCharacteristics.
        /// </summary>
        static bool IsUDS(EnhancedModule module) => module.Characteristics.IsUDSCompatible;

        internal override VehicleMessage GetKeepaliveMessage(Channel channel, EnhancedModule module) => TesterPresentMessage(IsUDS(module));

        internal override bool SupportsHistoricalCodes(EnhancedModule module) => false;

        internal override IList<TroubleCode> ReadTroubleCodes(Channel channel, ScanTool scanTool, EnhancedModule module, EnhancedReadCodeOptions readCodeOptions, IDtcDescriptionProvider descriptionProvider)
        {
            var dtcs = database.GetDTCs(DatabaseModule(module));
            return ReadTroubleCodes(channel, scanTool, module, readCodeOptions, IsUDS(module), dtcs.Select(d => (d.Code, d.Description)), descriptionProvider);
        }

        internal override VehicleMessage GetClearCodesMessage(Channel channel, EnhancedModule module) => ClearCodesMessage(IsUDS(module));

        protected override PID LoadPlaceholderPID(UniqueId placeholderId) => CreatePlaceholderPID(placeholderId, PlaceholderPIDManufacturerName);
    }
}
