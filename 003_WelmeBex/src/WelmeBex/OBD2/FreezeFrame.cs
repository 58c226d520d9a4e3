using System.Diagnostics.CodeAnalysis;
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Parameters.Decoders;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Responses;
using WelmeBex.OBD2.TroubleCodes;

namespace WelmeBex.OBD2
{
    //Provides access to data and trouble codes that may be associated with a freeze frame.
    //Freeze frames are composed of data recorded at the time a malfunction indicator (Check Engine)
    //is illuminated by the vehicle.
    //These data are returned by a vehicle in response to a J1979 Service 02 request.
    //This class exposes the response data and "hides" the multiple responses and other overhead.

    public class FreezeFrame
    {
        private readonly EcuId ecuId;
        private readonly WelmeBex.OBD2.TroubleCodes.TroubleCode troubleCode;
        private readonly PIDResultCollection data;
        private readonly MonitorStatusInfoCollection monitorStatusInfo;
        private readonly byte dtcSnapshotRecordNumber;

        internal FreezeFrame(EcuId ecuId, WelmeBex.OBD2.TroubleCodes.TroubleCode troubleCode, PIDResultCollection data, MonitorStatusInfoCollection monitorStatusInfo, byte dtcSnapshotRecordNumber)
        {
            this.ecuId = ecuId;
            this.troubleCode = troubleCode;
            this.data = data;
            this.monitorStatusInfo = monitorStatusInfo;
            this.dtcSnapshotRecordNumber = dtcSnapshotRecordNumber;
        }

        public EcuId EcuId => ecuId;

        public WelmeBex.OBD2.TroubleCodes.TroubleCode TroubleCode => troubleCode;

        public PIDResultCollection Data => data;

        internal MonitorStatusInfoCollection MonitorStatusInfo => monitorStatusInfo;

        public byte DTCSnapshotRecordNumber => dtcSnapshotRecordNumber;

        /// <summary>
        /// For example, record number 3 is shown as a localized "Snapshot #" label combined with 3.
        /// </summary>
        public string DTCSnapshotRecordNumberDescription =>
            WelmeBex.OBD2.Localizer.Instance.ToUIString("Snapshot #", dtcSnapshotRecordNumber);

        /// <summary>
        /// A frame has data if it holds either PID data or monitor status information.
        /// </summary>
        public bool HasData => data != null || monitorStatusInfo != null;

        /// <summary>
        /// This is true for a frame that holds data but no trouble code.
        /// </summary>
        public bool HasDataButNoCodes => TroubleCode == null && HasData;
    }
}
