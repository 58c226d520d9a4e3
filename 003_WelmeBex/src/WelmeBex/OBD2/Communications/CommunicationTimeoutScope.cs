/*
 * Keeps a scan tool, its earlier read and write timeouts, a changed flag and a get-only write
 * timeout.
 */
using System;

namespace WelmeBex.OBD2.Communications
{
    class CommunicationTimeoutScope : IDisposable
    {
        readonly ScanTool scanTool;
        readonly int previousReadTimeout;
        readonly int previousWriteTimeout;
        bool timeoutsChanged;

        internal int WriteTimeout
        {
            get;
        }
    }
}
