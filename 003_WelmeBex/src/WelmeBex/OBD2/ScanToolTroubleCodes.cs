using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Communications.Adapters;
using WelmeBex.OBD2.Communications.Channels;
using WelmeBex.OBD2.Interfaces;
using WelmeBex.OBD2.Logging;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Messages;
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
        private SAEPID MonitorStatusSinceCodesClearedPID { get; } = PID.SAE.MonitorStatusSinceCodesCleared01;

        /// <summary>
        /// Looks up the descriptions of the codes read, in the DtcDatabase.
        /// </summary>
        private readonly DtcDescriptionProvider descriptionProvider;

        internal ScanToolTroubleCodes(ScanTool scanTool)
            : base(scanTool)
        {
            descriptionProvider = new DtcDescriptionProvider(scanTool.ConigurationProvider, scanTool.MessageLog.MessageLogService);
        }

        /// <summary>
        /// Reads the generic OBD-II codes when the options include them: the stored (Service 03),
        /// pending (07) and permanent (0A) codes of every ECU, each with its description; with the
        /// additional information (MIL, monitor status, distances and times) when asked for.
        /// </summary>
        public TroubleCodeGroup ReadTroubleCodes(ReadCodeOptions readCodeOptions)
        {
            var codes = new List<WelmeBex.OBD2.TroubleCodes.TroubleCode>();
            if (readCodeOptions.IncludeGenericOBD2)
            {
                codes.AddRange(readCodes(0x03, WelmeBex.OBD2.TroubleCodes.TroubleCodeStatus.Stored));
                codes.AddRange(readCodes(0x07, WelmeBex.OBD2.TroubleCodes.TroubleCodeStatus.Pending));
                codes.AddRange(readCodes(0x0A, WelmeBex.OBD2.TroubleCodes.TroubleCodeStatus.Permanent));
            }

            TroubleCodeAdditionalInformation additionalInformation = null;
            if (readCodeOptions.ReadAdditionalInformation)
            {
                var pidResults = new PIDResultCollection(TroubleCodeAdditionalInformation.PIDs.SelectMany(pid => readPID((SAEPID)pid)).Select(result => result.Value));
                additionalInformation = new TroubleCodeAdditionalInformation(ReadMonitorStatus(), pidResults, null);
            }

            return new TroubleCodeGroup(codes.Distinct(new SameTroubleCodeEqualityComparer()).ToArray(), additionalInformation);
        }

        /// <summary>
        /// Clears the generic OBD-II codes (Service 04) when the options include them. Returns the
        /// refusals of the ECUs that kept their codes, such as ConditionsNotCorrectOrRequestSequenceError
        /// while the engine runs; none when the codes were cleared.
        /// </summary>
        internal List<Responses.NegativeResponseData> ClearTroubleCodes(ClearCodeOptions clearCodeOptions)
        {
            var refusals = new List<Responses.NegativeResponseData>();
            if (clearCodeOptions.IncludeGenericOBD2)
            {
                VehicleResponse response = ScanTool.ReadVehicleData(new VehicleMessage(ClearEmissionsCodesMessagePayload));
                refusals.AddRange(response.Data.NegativeResponses.Select(refusal => new Responses.NegativeResponseData(refusal.Key, refusal.Value)));
            }

            return refusals;
        }

        /// <summary>
        /// Reads Service 01 PID 01 from every ECU: its MIL, its number of stored codes and its
        /// readiness monitors.
        /// </summary>
        public MonitorStatusInfoCollection ReadMonitorStatus()
        {
            return new MonitorStatusInfoCollection(readPID(MonitorStatusSinceCodesClearedPID).Select(result =>
            {
                MonitorStatusInfo monitorStatusInfo = ((Parameters.Responses.MonitorStatusInfoPIDResponse)result.Value.Response).MonitorStatusInfo;
                monitorStatusInfo.EcuId = result.Key;
                return monitorStatusInfo;
            }));
        }

        /// <summary>
        /// The codes of one service: on CAN a reply holds the number of codes and then two bytes a
        /// code; on the older protocols three codes a reply, padded with zeros.
        /// </summary>
        private IEnumerable<WelmeBex.OBD2.TroubleCodes.TroubleCode> readCodes(byte mode, WelmeBex.OBD2.TroubleCodes.TroubleCodeStatus status)
        {
            VehicleResponse response = ScanTool.ReadVehicleData(new VehicleMessage(mode));
            int firstCode = ScanTool.Connection.ConnectionInformation.GenericOBD2Channel.IsCAN ? 2 : 1;
            foreach (var ecuResponses in response.Data)
            {
                foreach (byte[] reply in ecuResponses.Value)
                {
                    for (int i = firstCode; i + 1 < reply.Length; i += 2)
                    {
                        if (reply[i] != 0 || reply[i + 1] != 0)
                        {
                            yield return new WelmeBex.OBD2.TroubleCodes.TroubleCode(status, WelmeBex.OBD2.TroubleCodes.TroubleCodeType.OBD2,
                                new[] { reply[i], reply[i + 1] }, ecuResponses.Key, descriptionProvider);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The value of a Service 01 PID from each ECU that answers it.
        /// </summary>
        private IEnumerable<KeyValuePair<EcuId, PIDResult>> readPID(SAEPID pid)
        {
            VehicleResponse response = ScanTool.ReadVehicleData(new Mode01Message(pid.Number));
            foreach (var ecuResponses in response.Data)
            {
                foreach (byte[] reply in ecuResponses.Value.Where(reply => reply.Length > 2 && reply[1] == pid.Number))
                {
                    yield return new KeyValuePair<EcuId, PIDResult>(ecuResponses.Key, pid.Converter.Convert(reply[2..], response.TimeStamp, ScanTool.Units.UnitSystem));
                }
            }
        }

        /// <summary>
        /// Two reads of one code from one ECU with one status are the same code.
        /// </summary>
        private partial class SameTroubleCodeEqualityComparer : IEqualityComparer<WelmeBex.OBD2.TroubleCodes.TroubleCode>
        {
            public bool Equals(WelmeBex.OBD2.TroubleCodes.TroubleCode x, WelmeBex.OBD2.TroubleCodes.TroubleCode y)
            {
                return x.Code == y.Code && x.Status == y.Status && x.EcuId?.Id == y.EcuId?.Id;
            }

            public int GetHashCode(WelmeBex.OBD2.TroubleCodes.TroubleCode code)
            {
                return code.Code.GetHashCode();
            }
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
