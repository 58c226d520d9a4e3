/*
 * A TimeoutException that also carries the timeout value, so handlers that catch TimeoutException
 * catch it too.
 */
using System;
using System.Diagnostics;

namespace Model
{
    internal class ReadTimeoutException : TimeoutException
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly double timeout;

        public ReadTimeoutException(string message, double timeoutValue)
            : base(message)
        {
            timeout = timeoutValue;
        }
    }
}
