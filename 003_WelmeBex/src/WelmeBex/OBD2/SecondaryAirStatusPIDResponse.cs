/*
 * Wraps a secondary air status reading. The numeric value is turned into the SecondaryAirStatus
 * enum once, at construction, and ValueDescription returns that enum's friendly string.
 */
using System;

namespace WelmeBex.OBD2
{
    public class SecondaryAirStatusPIDResponse : PIDResponse
    {
        /// <summary>
        /// Set from the numeric value when the response is created.
        /// </summary>
        private SecondaryAirStatus secondaryAirStatus;

        /// <summary>
        /// The int cast drops any fraction. An int that matches no enum member is kept as it is.
        /// </summary>
        internal SecondaryAirStatusPIDResponse(PID pid, DateTime timeStamp, double numericValue) 
            : base(pid, timeStamp, numericValue) { secondaryAirStatus = (SecondaryAirStatus)(int)numericValue; }

        public SecondaryAirStatus SecondaryAirStatus { get { return secondaryAirStatus; } }

        public override string ValueDescription { get { return secondaryAirStatus.ToFriendlyString(); } }

        public override bool HasValueDecsription { get { return true; } }
    }
}
