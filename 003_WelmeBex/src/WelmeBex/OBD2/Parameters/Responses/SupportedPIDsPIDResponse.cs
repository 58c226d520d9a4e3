/*
 * Carries the PIDs a supported-PIDs query returned; the numeric value passed to the base is their
 * count, so three PIDs read as 3, and PIDs returns the array that was passed in.
 */
using System;

namespace WelmeBex.OBD2.Parameters.Responses
{
    public class SupportedPIDsPIDResponse : GenericPIDResponse
    {
        internal SupportedPIDsPIDResponse(PID pid, DateTime timeStamp, PID[] pids)
            : base(pid, timeStamp, pids.Length)
        {
            this.pids = pids;
        }

        public PID[] PIDs
        {
            get => this.pids;
        }

        private readonly PID[] pids;
    }
}
