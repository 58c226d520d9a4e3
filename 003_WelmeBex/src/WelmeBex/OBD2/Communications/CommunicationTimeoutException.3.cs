/*
 * A TimeoutException subtype for communication timeouts; TotalMilliseconds can only be set.
 */
using System;

namespace WelmeBex.OBD2.Communications
{
    internal class CommunicationTimeoutException : TimeoutException
    {
        public double TotalMilliseconds { set { } }
    }
}
