/*
 * Wraps an adapter link and handle and builds its own DtcSession from the same pair. Disposing the
 * context disposes that session and, through it, the session's database.
 */
namespace Diagnostics2 {
    using Diagnostics;
    using Buffers;
    using System;

    internal partial class DtcContext : ConnectionHandle, IDisposable {
        private readonly AdapterLink connection;
        private readonly DtcSession session;

        internal DtcContext(AdapterLink connection, LogLevel.AdapterHandle handle) {
            this.connection = connection;
            this.Handle = handle;
            this.session = new DtcSession(connection, handle);
        }

        public void Dispose() => 
            this.session.Dispose();
    }
}
