/*
 * Plain state holders for a scan and its outcomes: ScanSession keeps the current node, two flags
 * and a key-mapping collection; OperationResult records flags, an exception and a connection
 * result; ResultPair groups two results.
 */
using System;
using System.Diagnostics;
using Domain;
using Nodes;
using Results;

namespace Diagnostics
{
    /// <summary>
    /// State of a scan.
    /// </summary>
    public class ScanSession
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Node _node;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _firstFlag;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _secondFlag;

        /// <summary>
        /// Created with the session and readonly, so it is never null and the same collection lasts
        /// for the session's lifetime.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly KeyMappingCollection _keyMappings = new KeyMappingCollection();
    }


    /// <summary>
    /// Result of an operation.
    /// </summary>
    public class OperationResult
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _firstFlag;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Exception _exception;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _secondFlag;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ConnectionResult _connectionResult;
    }


    /// <summary>
    /// A pair of <see cref="OperationResult"/>s.
    /// </summary>
    public class ResultPair
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly OperationResult _first;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly OperationResult _second;

        /// <summary>
        /// Stores the two references as given; the results are shared with the caller, and either
        /// may be null.
        /// </summary>
        internal ResultPair(OperationResult first, OperationResult second)
        {
            _first = first;
            _second = second;
        }
    }
}
