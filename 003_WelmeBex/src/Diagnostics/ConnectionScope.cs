/*
 * Pairs a ConnectionHandle with a SelectionList so a caller can end the subscription in a using
 * block. Disposing the scope forwards to the Subscription property.
 */
using System;

namespace Diagnostics
{
    public partial class ConnectionScope : IDisposable
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly Diagnostics2.ConnectionHandle _dataSource;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly Configuration3.SelectionList _subscription;

        /// <summary>
        /// The constructor is internal, so only code in this assembly creates scopes.
        /// </summary>
        internal ConnectionScope(Diagnostics2.ConnectionHandle dataSource, Configuration3.SelectionList subscription) 
        {
            _dataSource = dataSource;
            _subscription = subscription;
        }

        public void Dispose() => Subscription.Dispose();
    }
}
