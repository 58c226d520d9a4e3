/*
 * Wraps one TroubleCode in a PID response; the base numeric value is fixed at 0, so the code
 * object carries the result.
 */
using WelmeBex.OBD2.TroubleCodes;

namespace WelmeBex.OBD2.Parameters.Responses
{
    public class TroubleCodePIDResponse : GenericPIDResponse
    {
        internal TroubleCodePIDResponse(PID pid, DateTime timeStamp, TroubleCode troubleCode)
            : base(pid, timeStamp, 0)
        {
            this.troubleCode = troubleCode;
        }

        public TroubleCode TroubleCode
        {
            get => troubleCode;
        }

        private readonly TroubleCode troubleCode;
    }
}
