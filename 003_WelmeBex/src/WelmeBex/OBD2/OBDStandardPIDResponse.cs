/*
 * Wraps a reading whose description is the friendly string of the obdStandard field. The same
 * field is exposed as the OBDStandard property, and HasValueDecsription is true.
 */
using System;

namespace WelmeBex.OBD2 {
    public class OBDStandardPIDResponse : PIDResponse {
        private OBDStandard obdStandard;

        internal OBDStandardPIDResponse(PID pid, DateTime timeStamp, double numericValue) : base(pid, timeStamp, numericValue) { }
        public OBDStandard OBDStandard { get { return obdStandard; }}
        public override string ValueDescription { get { return obdStandard.ToFriendlyString(); } }
        public override bool HasValueDecsription { get { return true; } }
    }
}
