/*
 * Wraps an FCA database module row as an enhanced module whose communication characteristics are
 * fixed at construction. The row, the response address, both FCA protocols and an empty
 * identification record are stored, and the record later supplies the discriminator.
 */
using WelmeBex.Enhanced.FCA.Utilities;
using WelmeBex.OBD2.Communications;
using Module = WelmeBex.Enhanced.FCA.Tables.Module;
using FcaHardwareProtocol = WelmeBex.Enhanced.FCA.Tables.FcaHardwareProtocol;
using FcaApplicationProtocol = WelmeBex.Enhanced.FCA.Tables.FcaApplicationProtocol;

namespace WelmeBex.OBD2.Enhanced.FCA
{
    /// <summary>
    /// The hardware protocol picks the CommunicationProtocol: CAN_11 and CAN_29 give the 500 kb/s
    /// CAN protocols, J1850 gives SAEJ1850VPW, ISO9141 gives ISO9141_2, and any other value falls
    /// to ISO14230_4KWP_FAST. The CAN baud rate is 500000 for every module whatever its bus, so a
    /// J1850 module still carries BaudRate 500000. IsUDSCompatible is true only when the
    /// application protocol is UDS.
    /// </summary>
    public class FcaEnhancedModule : EnhancedModule
    {
        Module databaseModule;
        EcuId toolToEcuAddress;
        FcaHardwareProtocol hardwareProtocol;
        FcaApplicationProtocol applicationProtocol;
        readonly ModuleIdentification identification;

        /// <summary>
        /// Requests go to the module's tool-to-ECU address and replies come from its ECU-to-tool
        /// address, on its enhanced protocol.
        /// </summary>
        internal FcaEnhancedModule(Module databaseModule)
            : base(databaseModule.EcuAcronym, databaseModule.Description, new EcuId((ushort)databaseModule.ToolToEcuAddress), databaseModule.EcuAcronym,
                new ModuleCommunicationCharacteristics
                {
                    Protocol = databaseModule.EnhancedHardwareProtocol switch
                    {
                        FcaHardwareProtocol.CAN_11 => CommunicationProtocol.ISO15765_4CAN_11_500,
                        FcaHardwareProtocol.CAN_29 => CommunicationProtocol.ISO15765_4CAN_29_500,
                        FcaHardwareProtocol.J1850 => CommunicationProtocol.SAEJ1850VPW,
                        FcaHardwareProtocol.ISO9141 => CommunicationProtocol.ISO9141_2,
                        _ => CommunicationProtocol.ISO14230_4KWP_FAST
                    },
                    IsUDSCompatible = databaseModule.EnhancedApplicationProtocol == FcaApplicationProtocol.UDS,
                    CAN = new CANEnhancedCommunicationCharacteristics { BaudRate = 500000 }
                })
        {
            this.databaseModule = databaseModule;
            this.toolToEcuAddress = new EcuId((ushort)databaseModule.EcuToToolAddress);
            // ResponseAddress takes the same value as the field. The EcuToToolAddress setter
            // replaces only the field, so a later change through it leaves ResponseAddress at the
            // value set here.
            this.ResponseAddress = this.toolToEcuAddress;
            this.hardwareProtocol = databaseModule.EnhancedHardwareProtocol;
            this.applicationProtocol = databaseModule.EnhancedApplicationProtocol;
            this.identification = new ModuleIdentification();
        }

        internal Module DatabaseModule
        {
            get { return databaseModule; }
            set { databaseModule = value; }
        }

        internal EcuId EcuToToolAddress
        {
            get { return toolToEcuAddress; }
            set { toolToEcuAddress = value; }
        }

        internal FcaHardwareProtocol HardwareProtocol
        {
            get { return hardwareProtocol; }
            set { hardwareProtocol = value; }
        }

        internal FcaApplicationProtocol ApplicationProtocol
        {
            get { return applicationProtocol; }
            set { applicationProtocol = value; }
        }

        internal ModuleIdentification Identification
        {
            get { return identification; }
        }

        /// <summary>
        /// The variant and version from the identification record separate modules that otherwise
        /// look the same. A null identification throws here.
        /// </summary>
        public override string Discriminator
        {
            // Interpolation turns null parts into empty text. For example, Variant "B2" and
            // Version "07" give "B2.07", and both null give ".".
            get { return $"{identification.Variant}.{identification.Version}"; }
        }
    }
}
