using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Communications.Adapters;
using WelmeBex.OBD2.Communications.Channels;
using WelmeBex.OBD2.Exceptions;
using WelmeBex.OBD2.Interfaces;
using WelmeBex.OBD2.Logging;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Parameters.Commands.DataObjects.SpecialInformation;
using WelmeBex.OBD2.Parameters.Decoders;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Responses;
using WelmeBex.OBD2.TroubleCodes;

namespace WelmeBex.OBD2
{
    //Provides access to trouble code functionality from a connected ScanTool object.
    public partial class ScanToolTroubleCodes : ScanToolBase
    {
        private IxtaVelEnhancedPlatform ixtaVelEnhancedPlatform;

        public IxtaVelEnhancedPlatform IxtaVelEnhancedPlatform
        {
            get { return ixtaVelEnhancedPlatform; }
            set { ixtaVelEnhancedPlatform = value; }
        }

        private static readonly string ClearingEmissionsCodesDebugMessage;

        private static readonly string ClearingCodesOnModuleDebugFormatString;

        private static readonly string ReadingEnhancedCodesFromModuleFormatString;

        /// <summary>
        /// The single byte 4 is the J1979 Service 04 request, which clears emissions-related
        /// trouble codes.
        /// </summary>
        private byte[] ClearEmissionsCodesMessagePayload { get; } = { 4 };

        public bool IsMonitorStatusSinceCodesClearedSupported =>
            ScanTool.PIDs.supportedPIDs.HasSupportFor(MonitorStatusSinceCodesClearedPID);

        /// <summary>
        /// This refers to PID 0x01 of Service 01, which is monitor status since codes were cleared.
        /// </summary>
        private SAEPID MonitorStatusSinceCodesClearedPID { get; } = new SAEPID(0x01, 0x01);

        private partial class SameTroubleCodeEqualityComparer : IEqualityComparer<WelmeBex.OBD2.TroubleCodes.TroubleCode>
        {
        }

        internal class IxtaVelDetectedModule : IModule
        {
            private EcuId address;
            private string name;

            public EcuId Address
            {
                get { return address; }
                set { address = value; }
            }

            public string Name
            {
                get { return name; }
                set { name = value; }
            }

            public string Description => "Detected IxtaVel LX Module";
        }

        private static class IxtaVelEnhancedCommands
        {
            internal static readonly string PlatformSelect;
            internal static readonly string PlatformReport;
            internal static readonly string ModuleDetect;
            internal static readonly string CodesGet;
            internal static readonly string CodesClear;
        }
    }
}
