/*
 * Wraps a fuel system status reading. The numeric value is turned into the FuelSystemStatus enum
 * once, at construction, and ValueDescription returns that enum's friendly string.
 */
using System;

namespace WelmeBex.OBD2
{
    public class FuelSystemStatusPIDResponse : PIDResponse
    {
        /// <summary>
        /// Assigned from the numeric value when the response is created.
        /// </summary>
        private FuelSystemStatus fuelSystemStatus;

        internal FuelSystemStatusPIDResponse(PID pid, DateTime timeStamp, double numericValue) : base(pid, timeStamp, numericValue)
        {
            // The int cast drops any fraction before the enum cast. An int that matches no enum
            // member is still stored as it is.
            fuelSystemStatus = (FuelSystemStatus)(int)numericValue;
        }

        public FuelSystemStatus FuelSystemStatus { get{ return fuelSystemStatus; }}

        public override string ValueDescription { get { return getFuelSystemStatusDescription(); } }

        public override bool HasValueDecsription {  get { return true; }}

        private String getFuelSystemStatusDescription()
        {
            return fuelSystemStatus.ToFriendlyString();
        }
    }
}
