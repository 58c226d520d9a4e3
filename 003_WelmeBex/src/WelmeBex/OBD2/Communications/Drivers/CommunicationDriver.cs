/*
 * Base class for the transports that carry adapter traffic: subclasses open and close the link and
 * expose its input and output streams, timeouts and buffer checks. OpenCommunicationsAsync creates
 * a fresh cancellation source before each open, so CancelConnect aborts only the attempt that is
 * currently running.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using WelmeBex.OBD2.Logging;

namespace WelmeBex.OBD2.Communications.Drivers
{
    abstract class CommunicationDriver
        : IDisposable
    {
        protected readonly MessageLog messageLog;
        protected CancellationTokenSource connectionCancellationTokenSource;

        protected CommunicationDriver(MessageLog messageLog)
        {
            this.messageLog = messageLog;
        }

        internal abstract bool IsOpen { get; }
        internal abstract int ReadTimeout { get; }
        internal abstract int WriteTimeout { get; }

        internal abstract void InitializeCommunicator(ConnectionSettings settings);

        /// <summary>
        /// Opens the link; CancelConnect stops an open that is still running.
        /// </summary>
        internal async Task OpenCommunicationsAsync()
        {
            // A new source for each open means a cancel from an earlier attempt does not carry
            // over to this one.
            connectionCancellationTokenSource = new CancellationTokenSource();
            await OpenCommunicationsCoreAsync(connectionCancellationTokenSource.Token).ConfigureAwait(false);
        }

        internal void CancelConnect()
        {
            // Does nothing before the first open, because the source is still null then.
            connectionCancellationTokenSource?.Cancel();
        }

        protected abstract Task OpenCommunicationsCoreAsync(CancellationToken cancellationToken);
        internal abstract System.IO.Stream GetBaseInputStream();
        internal abstract System.IO.Stream GetBaseOutputStream();
        internal abstract void ClearInputBuffer();
        internal abstract bool IsDataAvailable(System.IO.Stream stream);
        internal abstract void SetTimeouts(int read, int write);
        internal abstract void CloseCommunications();
        public abstract void Dispose();
    }
}
