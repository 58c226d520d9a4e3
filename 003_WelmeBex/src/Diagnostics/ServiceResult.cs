/*
 * Holds the outcome of one service call for a SequenceNumber: either a ReadingGroup response or
 * the Exception raised in its place. Each constructor sets exactly one of the two and leaves the
 * other null.
 */
using System;

namespace Diagnostics
{
    public class ServiceResult
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly SequenceNumber _connInfo;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly Readings.ReadingGroup _response;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly Exception _exception;

        internal ServiceResult(SequenceNumber connInfo, Readings.ReadingGroup response) 
        {
            _connInfo = connInfo;
            _response = response;
        }

        /// <summary>
        /// This is the failure form, so _response stays null.
        /// </summary>
        internal ServiceResult(SequenceNumber connInfo, Exception exception)
        {
            _connInfo = connInfo;
            _exception = exception;
        }
    }
}
