/*
 * Wraps a Mitsubishi module row as an enhanced module whose communication characteristics are
 * fixed at construction. It stores the row, the ECU-to-tool address used as the response address,
 * a feature group and an optional diagnostic version.
 */
using WelmeBex.Enhanced.Mitsubishi.Tables;
using WelmeBex.Enhanced.Mitsubishi.Utilities;
using WelmeBex.OBD2.Communications;
using FileModule = WelmeBex.Enhanced.Mitsubishi.Tables.Module;

namespace WelmeBex.OBD2.Enhanced.Mitsubishi
{
    /// <summary>
    /// Only HSCAN_11 modules get ISO15765_4CAN_11_500; every other hardware protocol gets
    /// ISO14230_4KWP_FAST. The baud rate is chosen separately: BR250K gives 250000, BR125K gives
    /// 125000 and anything else gives 500000. So an HSCAN_11 module on BR125K carries the 500 kb/s
    /// protocol with BaudRate 125000.
    /// </summary>
    public class MitsubishiEnhancedModule : EnhancedModule
    {
        FileModule databaseModule;
        EcuId toolToEcuAddress;
        ModuleFeatureGroup moduleFeatureGroup;
        int? diagVersion;

        /// <summary>
        /// Requests go to the module's tool-to-ECU address and replies come from its ECU-to-tool
        /// address, on its document's bus.
        /// </summary>
        internal MitsubishiEnhancedModule(FileModule databaseModule)
            : base(databaseModule.Name, databaseModule.Description, new EcuId(databaseModule.ToolToEcuAddress), databaseModule.VehicleDataDocument.VehicleFeature,
                new ModuleCommunicationCharacteristics
                {
                    Protocol = databaseModule.HardwareProtocol == MitsubishiHardwareProtocol.HSCAN_11 ? CommunicationProtocol.ISO15765_4CAN_11_500 : CommunicationProtocol.ISO14230_4KWP_FAST,
                    IsUDSCompatible = databaseModule.EnhancedApplicationProtocol == MitsubishiApplicationProtocol.UDS,
                    CAN = new CANEnhancedCommunicationCharacteristics
                    {
                        BaudRate = databaseModule.BaudRate switch { MitsubishiBusBaudrate.BR250K => 250000, MitsubishiBusBaudrate.BR125K => 125000, _ => 500000 }
                    }
                })
        {
            this.databaseModule = databaseModule;
            toolToEcuAddress = new EcuId(databaseModule.EcuToToolAddress);
            // ResponseAddress takes its value here; replacing EcuToToolAddress later does not
            // change it.
            ResponseAddress = toolToEcuAddress;
        }

        internal FileModule DatabaseModule
        {
            get { return databaseModule; }
            set { databaseModule = value; }
        }

        internal EcuId EcuToToolAddress
        {
            get { return toolToEcuAddress; }
            set { toolToEcuAddress = value; }
        }

        internal ModuleFeatureGroup ModuleFeatureGroup
        {
            get { return moduleFeatureGroup; }
            set { moduleFeatureGroup = value; }
        }

        internal int? DiagVersion
        {
            get { return diagVersion; }
            set { diagVersion = value; }
        }
    }
}
