/*
 * Ties an adapter link and handle to an optional trouble-code database that the session owns.
 */
namespace Diagnostics2 {
    using Diagnostics;
    using Buffers;
    using System;

    internal partial class DtcSession : ConnectionHandle, IDisposable {
        private const string DtcName = "Dtc";
        private readonly AdapterLink connection;
        private App.Data.DtcDatabase database;
        private static bool initialized;
        private const string CodesKey = "cs";
        private const string EventLogKey = "el";

        internal DtcSession(AdapterLink connection, LogLevel.AdapterHandle handle) {
            this.connection = connection;
            this.Handle = handle;
        }

        /// <summary>
        /// Clearing the field after disposing means a second Dispose call finds null, and the
        /// null-conditional call then does nothing.
        /// </summary>
        public void Dispose() {
            this.database?.Dispose();
            this.database = null;
        }
    }
}
