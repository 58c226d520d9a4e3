/*
 * Wraps a ManualResetEvent, created unsignaled, together with a name, a description, a signaled
 * flag and a timeout that defaults to 20000 when not given. Disposing the object releases the
 * event.
 */
using System.Diagnostics;
using System.Threading;

namespace Domain
{
    public class LockHandle : System.IDisposable
    {
        private ManualResetEvent waitHandle = new ManualResetEvent(false);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string name;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string description;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool signaled;

        private readonly int timeout;

        internal LockHandle(string name, string description, int timeout = 20000)
        {
            this.name = name;
            this.description = description;
            this.timeout = timeout;
        }

        /// <summary>
        /// Moves the event into a local and clears the field before disposing it. A second Dispose
        /// call then finds null and does nothing, and no code can reach the disposed event through
        /// the field.
        /// </summary>
        public void Dispose()
        {
            ManualResetEvent handle = waitHandle;
            waitHandle = null;
            handle?.Dispose();
        }
    }
}
