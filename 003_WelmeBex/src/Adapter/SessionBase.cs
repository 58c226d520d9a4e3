/*
 * Abstract base for an adapter session. Subclasses supply the transport, the size limits, the
 * state checks and the work itself through RunAsync, Resolve, BuildNode and the other abstract
 * members. The base keeps the shared state: the interval, the running, paused and faulted flags,
 * the node collection and the event handlers. The base holds no disposal logic, so every subclass
 * must implement Dispose.
 */
using System;
using System.Threading.Tasks;

namespace Adapter
{
    internal abstract partial class SessionBase : System.IDisposable
    {
        /// <summary>
        /// This is static readonly rather than const, and the constructor copies it into each
        /// session's interval, so one session can change its own interval without affecting others.
        /// </summary>
        internal static readonly int DefaultInterval = 2000;

        protected readonly Tokens.AdapterOptions Context;

        /// <summary>
        /// Limits shared with subclasses: 25 for both queue size and batch size, and 3 for retries.
        /// </summary>
        protected const int MaxQueueSize = 25;

        protected const int MaxBatchSize = 25;

        protected const int RetryLimit = 3;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool isStarted;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool isStopping;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Model.ConnectionOptions connectionOptions;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int interval;

        protected bool IsRunning;

        private bool isPaused;

        private bool isCancelled;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool isFaulted;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.DateTime lastActivity;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nodes.NodeCollection nodes;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler<Diagnostics.CompletedEventArgs> completedHandler;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler<Diagnostics.TextEventArgs> textHandler;

        protected abstract Tables.TableBase Transport
        {
            get;
        }

        internal abstract int MaxItems
        {
            get;
        }

        internal abstract int MinItems
        {
            get;
        }

        internal abstract int ChunkSize
        {
            get;
        }

        internal abstract bool IsBusy
        {
            get;
        }

        internal abstract bool IsOpen
        {
            get;
        }

        internal abstract bool CanRetry
        {
            get;
        }

        /// <summary>
        /// The constructor seeds okj, then sets interval to 2000 from DefaultInterval. IsRunning
        /// starts false, so a fresh session is idle until a subclass sets it. context is not
        /// checked for null; it is stored as given in the readonly Context field.
        /// </summary>
        internal SessionBase(Tokens.AdapterOptions context)
        {
            okj = new TaskExtensions.__n68aa2e2ee5dff96e3355e6c7();
            interval = DefaultInterval;
            IsRunning = false;
            Context = context;
        }

        internal abstract Tables.Header Resolve(Nodes.Node node, ac.SourceRule rule, Diagnostics.ParameterId parameterId);

        internal abstract bool HasPendingWork();

        internal abstract Diagnostics.PackageInfo CreateHandle();

        internal abstract string Endpoint
        {
            get;
        }

        internal abstract System.Threading.Tasks.Task RunAsync(Model.ConnectionType type, Results.ConnectionResult result, Model.ConnectionOptions options);

        protected abstract void OnStateChanged(bool state);

        internal abstract void Reset();

        internal abstract Nodes.Node BuildNode(Nodes.Label label);

        internal abstract void Release(Nodes.Node node);

        internal abstract ConnectionFlags Analyze(Nodes.Node node);

        internal abstract void SetNodeFlag(Nodes.Node node, bool flag);

        internal abstract bool Accept(amq item);

        internal abstract void Move(int from, int to);

        public abstract void Dispose();
    }
}
