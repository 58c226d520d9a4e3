using WelmeBex.Enhanced.FCA.Utilities;
using Module = WelmeBex.Enhanced.FCA.Tables.Module;
using FcaHardwareProtocol = WelmeBex.Enhanced.FCA.Tables.FcaHardwareProtocol;
using FcaApplicationProtocol = WelmeBex.Enhanced.FCA.Tables.FcaApplicationProtocol;

namespace WelmeBex.OBD2.Enhanced.FCA
{
    /// <summary>
    /// FCA module with its database row, its hardware and application protocols, and an
    /// identification record that is fixed at construction.
    /// </summary>
    public class FcaEnhancedModule : EnhancedModule
    {
        Module databaseModule;
        EcuId toolToEcuAddress;
        FcaHardwareProtocol hardwareProtocol;
        FcaApplicationProtocol applicationProtocol;
        readonly ModuleIdentification identification;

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
        /// The GUI software identifier from the identification record separates modules that
        /// otherwise look the same. A null identification throws here.
        /// </summary>
        public override string Discriminator
        {
            get { return identification.GuiSw; }
        }
    }
}
