using System;

namespace WelmeBex.OBD2
{
    public class SecondaryAirStatusPIDResponse : PIDResponse
    {
        /// <summary>
        /// Not assigned in this class; the description shows the enum default unless the field is
        /// set elsewhere.
        /// </summary>
        private SecondaryAirStatus secondaryAirStatus;

        internal SecondaryAirStatusPIDResponse(PID pid, DateTime timeStamp, double numericValue) 
            : base(pid, timeStamp, numericValue) { }

        public SecondaryAirStatus SecondaryAirStatus { get { return secondaryAirStatus; } }

        public override string ValueDescription { get { return secondaryAirStatus.ToFriendlyString(); } }

        public override bool HasValueDecsription { get { return true; } }
    }
}
