/*
 * Temporarily changes the scan tool communicator's read and write timeouts and restores them on
 * Dispose, so it suits a using block. The constructor snapshots both values, and SetTimeouts or
 * SetReadTimeout apply new ones and mark the scope as changed.
 */
using System;

using WelmeBex.OBD2.Messages;

namespace WelmeBex.OBD2
{
    /// <summary>
    /// Encapsulates bus communication timeout state
    /// When instantiated, sets/modifies scan tool timeouts
    /// Upon dispose, timeouts are returned to their previous values
    /// </summary>
    class CommunicationTimeoutScope : IDisposable
    {
        private readonly int previousReadTimeout;
        private readonly int previousWriteTimeout;
        private bool timeoutsChanged;
        private ScanTool scanTool;

        internal CommunicationTimeoutScope(ScanTool scantool)
        {
            scanTool = scantool;
            ScanTool = scantool;
            // The snapshot must be taken before any change. For example, with a read timeout of
            // 5000, setting 200 and then disposing restores 5000.
            previousReadTimeout = ReadTimeout;
            previousWriteTimeout = WriteTimeout;
        }

        internal ScanTool ScanTool { get; private set; }

        internal int ReadTimeout
        {
            get => scanTool.Communicator.ReadTimeout;
        }

        internal int WriteTimeout
        {
            get => scanTool.Communicator.WriteTimeout;
        }

        internal void SetTimeouts(int readTimeout, int writeTimeout)
        {
            scanTool.Communicator.SetTimeouts(readTimeout, writeTimeout);
            timeoutsChanged = true;
        }

        /// <summary>
        /// Reuses the current write timeout, so only the read timeout moves, but the scope is still
        /// marked as changed.
        /// </summary>
        internal void SetReadTimeout(int readTimeout) => SetTimeouts(readTimeout, WriteTimeout);
        
        public void Dispose()
        {
            // A scope that never changed anything restores nothing, and resetting the flag makes a
            // second Dispose do nothing.
            if (timeoutsChanged)
                scanTool.Communicator?.SetTimeouts(previousReadTimeout, previousWriteTimeout);
            timeoutsChanged = false;
        }
    }
}
