using System;

namespace WelmeBex.OBD2
{
    public class FuelSystemStatusPIDResponse : PIDResponse
    {
        /// <summary>
        /// Never assigned in this class, so the description reflects the enum default unless the
        /// field is set elsewhere.
        /// </summary>
        private FuelSystemStatus fuelSystemStatus;

        internal FuelSystemStatusPIDResponse(PID pid, DateTime timeStamp, double numericValue) : base(pid, timeStamp, numericValue) { }

        public FuelSystemStatus FuelSystemStatus { get{ return fuelSystemStatus; }}

        public override string ValueDescription { get { return getFuelSystemStatusDescription(); } }

        public override bool HasValueDecsription {  get { return true; }}

        /// <summary>
        /// This wrapper only forwards to the FuelSystemStatus friendly-string extension.
        /// </summary>
        private String getFuelSystemStatusDescription()
        {
            return fuelSystemStatus.ToFriendlyString();
        }
    }
}
