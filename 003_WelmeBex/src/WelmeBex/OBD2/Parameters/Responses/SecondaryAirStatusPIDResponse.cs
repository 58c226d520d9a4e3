/*
 * Turns a numeric secondary air status into the SecondaryAirStatus enum and describes it as the
 * value followed by the enum name.
 */
using System;
namespace WelmeBex.OBD2.Parameters.Responses
{
    public class SecondaryAirStatusPIDResponse : PIDResponse
    {
        internal SecondaryAirStatusPIDResponse(PID pid, DateTime timeStamp, double numericValue)
            : base(pid, timeStamp, numericValue)
        {
            // Truncates the value and casts it without any check, so a number with no enum name is
            // kept and prints as that number in ValueDescription.
            this.secondaryAirStatus = (SecondaryAirStatus)(int)numericValue;
        }

        public SecondaryAirStatus SecondaryAirStatus
        {
            get => this.secondaryAirStatus;
        }

        public override string ValueDescription
        {
            get
            {
                return $"{this.Value}: {this.secondaryAirStatus}";
            }
        }

        public override bool HasValueDescription
        {
            get
            {
                return true;
            }
        }

        private readonly SecondaryAirStatus secondaryAirStatus;
    }
}
