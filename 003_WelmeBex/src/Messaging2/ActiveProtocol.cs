/*
 * Holds the framing and upload types for talking to the adapter: header and request records, a
 * disposable chunk reader, an uploader and two error frames. Uploader owns a session handler,
 * which it builds from the adapter options unless one is passed in. It connects through that
 * handler, then prepares the upload, sends the header and starts the transfer, in that fixed
 * order. Any failure once the session is up drops the connection before the exception leaves
 * ConnectAsync. Progress is reported through UploadProgressEventArgs.
 */
namespace Messaging2
{
    internal class HeaderFields
    {
        /// <summary>
        /// Fixed header length shared by every header; as a const, its value is compiled into each
        /// place that reads it.
        /// </summary>
        internal const int HeaderLength = 12;
        [System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
        private ChunkKind kind;
        [System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
        private byte version;
        [System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
        private byte flags;
        [System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
        private int length;
        [System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
        private int offset;
        /// <summary>
        /// Private constructor, so instances can only be created from inside this class.
        /// </summary>
        private HeaderFields()
        {
        }
    }
    public class Request
    {
        [System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Request request;
        [System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
        private string response;
        [System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
        private RequestStatus status = RequestStatus.None;
        public Request()
        {
        }
    }
    public abstract partial class ChunkReaderBase : System.IDisposable
    {
        [System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.IO.BinaryReader reader;
        [System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
        private Chunk[] chunks;
        [System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
        private FrameSegment currentSegment;
        public ChunkReaderBase()
        {
        }
        public void Dispose()
        {
            // Runs the shared release path with true to mark an explicit dispose, then tells the
            // runtime not to finalize this object because the cleanup has already run.
            Dispose (true);
            System.GC.SuppressFinalize (this);
        }
    }
    public class ChunkReader : ChunkReaderBase
    {
        public ChunkReader()
        {
        }
    }
    public partial class Uploader : System.IDisposable
    {
        private ISessionHandler session;
        private readonly Tokens.AdapterOptions options;
        private static readonly int RetryCount = 2;
        private static readonly int HeaderSize = 4;
        /// <summary>
        /// Held as a ushort, so the chunk size must stay between 0 and 65535.
        /// </summary>
        private static readonly ushort ChunkSize = 1024;
        private int position;
        private Model.ConnectionType connectionType;
        private Results.ConnectionResult connectionResult;
        [System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
        private Chunk currentChunk;
        [System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
        private string statusText;
        [System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.EventHandler<UploadProgressEventArgs> progressChanged;
        public Uploader (Tokens.AdapterOptions options, ISessionHandler handler = null)
        {
            // Null options are rejected here, so the rest of the class can use options without
            // checking them.
            this.options = options ?? throw new System.ArgumentNullException (App.Core.ResourceLookup.ArgumentName());
            // A caller-supplied handler takes priority; otherwise a DiagnosticSession is built
            // from the same options.
            session = handler ?? new DiagnosticSession (options);
        }
        public void Dispose()
        {
            // The session is disposed at most once, and clearing it makes a second Dispose a
            // no-op. ConnectAsync must not be called after Dispose, because session is then null.
            if (session != null)
            {
                session.Dispose();
                session = null;
            }
        }
        public async System.Threading.Tasks.Task ConnectAsync (Model.ConnectionType type, Results.ConnectionResult result)
        {
            // Type and result are recorded before the session runs, so they are in place even if
            // connecting fails.
            connectionType = type;
            connectionResult = result;
            options.Log (App.Core.ResourceLookup.ConnectingMessage(), LogLevel.LogLevel.Info);
            await session.RunAsync (type, result);
            // Finishing RunAsync does not by itself mean success. IsConnected is checked, and a
            // failed attempt is disconnected, logged and raised as a TransportException that
            // carries the connection type.
            if (!session.IsConnected)
            {
                Disconnect();
                options.Log (App.Core.ResourceLookup.ConnectionFailedMessage(), LogLevel.LogLevel.Info);
                throw new Diagnostics.TransportException (App.Core.ResourceLookup.ConnectionFailedMessage(), App.Core.ResourceLookup.ConnectionFailedDetails(), type, Diagnostics.BluetoothErrorKind.Unknown);
            }
            options.Log (App.Core.ResourceLookup.ConnectedMessage(), LogLevel.LogLevel.Info);
            try
            {
                // These steps must run in order: prepare the upload, then send the header, then
                // start the transfer.
                PrepareUpload();
                SendHeader();
                StartTransfer();
            }
            catch (System.Exception)
            {
                // Any failure during setup drops the connection. The bare throw then rethrows the
                // same exception with its original stack trace.
                Disconnect();
                throw;
            }
        }
    }
    public partial class UploadProgressEventArgs : System.ComponentModel.ProgressChangedEventArgs
    {
        [System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
        private int bytesSent;
        /// <summary>
        /// No user state is passed to the base class; the sent byte count is stored through the
        /// BytesSent property.
        /// </summary>
        public UploadProgressEventArgs (int progressPercentage, int sent) : base (progressPercentage, null)
        {
            BytesSent = sent;
        }
    }
    public partial class PayloadError : ResponseFrame
    {
        /// <summary>
        /// Builds a frame with the fixed code 49 and a payload made from the error code and data.
        /// </summary>
        internal PayloadError (ushort code, byte[] data) : base (49, BuildPayload (code, data))
        {
        }
    }
    public partial class ValueError : ResponseFrame
    {
        /// <summary>
        /// Builds a frame with the fixed code 48 and a payload made from the given value.
        /// </summary>
        internal ValueError (int value) : base (48, BuildValue (value))
        {
        }
    }
}
