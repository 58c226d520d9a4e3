/*
 * Defines the exception hierarchy for the diagnostics code, all rooted in DiagnosticException.
 * DetailedException adds a detail string, TransportException adds the connection type and a
 * Bluetooth error kind, and ConnectionException adds a source and failure reason. Default messages
 * come from a string resource table or error-code constants, and several constructors chain to
 * others so the fixed message, kind or source is chosen in one place.
 */
using System;
using System.Diagnostics;
using App.Core;
using Model;
using WelmeBex.Resources.General;
using Protocol;
using Tables;

namespace Diagnostics
{
    public class UnspecifiedException : DiagnosticException
    {
        public UnspecifiedException() : base((string)ResourceLookup.allr())
        {
        }

        public UnspecifiedException(string message) : base(message)
        {
        }
    }


    internal class InternalErrorException : DiagnosticException
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string _detail;

        /// <summary>
        /// The message is always the same error-code constant; only the detail varies with the
        /// caller.
        /// </summary>
        internal InternalErrorException(string detail) : base(ErrorCodes.aeeb)
        {
            _detail = detail;
        }
    }


    public class AutoDetectCanceledException : DiagnosticException
    {
        public AutoDetectCanceledException() : base(Strings.AutoDetectionCanceledMessage)
        {
        }
    }


    public class DetailedException : DiagnosticException
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string _detail;

        public DetailedException(string message, string detail, Exception inner) : base(message, inner)
        {
            _detail = detail;
        }

        public DetailedException(string message, string detail) : base(message)
        {
            _detail = detail;
        }
    }


    public class ConnectCanceledException : DiagnosticException
    {
        public ConnectCanceledException() : base(Strings.ConnectingCanceledMessage)
        {
        }
    }


    public class BluetoothNotAuthorizedException : TransportException
    {
        /// <summary>
        /// Fixes the transport to Bluetooth LE and the error kind to not-authorized, so callers
        /// supply only the texts.
        /// </summary>
        public BluetoothNotAuthorizedException(string message, string detail)
            : base(message, detail, ConnectionType.BluetoothLE, BluetoothErrorKind.BluetoothNotAuthorized)
        {
        }

        /// <summary>
        /// The error kind is passed last because it is the optional trailing parameter of the base
        /// constructor.
        /// </summary>
        public BluetoothNotAuthorizedException(string message, string detail, Exception inner)
            : base(message, detail, ConnectionType.BluetoothLE, inner, BluetoothErrorKind.BluetoothNotAuthorized)
        {
        }
    }


    public class TransportException : DetailedException
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ConnectionType _connectionType;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly BluetoothErrorKind _errorKind;

        /// <summary>
        /// The error kind defaults to Unknown when the caller omits it.
        /// </summary>
        public TransportException(string message, string detail, ConnectionType connectionType,
            BluetoothErrorKind errorKind = BluetoothErrorKind.Unknown) : base(message, detail)
        {
            _connectionType = connectionType;
            _errorKind = errorKind;
        }

        public TransportException(string message, string detail, ConnectionType connectionType,
            Exception inner, BluetoothErrorKind errorKind = BluetoothErrorKind.Unknown)
            : base(message, detail, inner)
        {
            _connectionType = connectionType;
            _errorKind = errorKind;
        }
    }


    public class ProtocolException : DiagnosticException
    {
        public ProtocolException() : this(ErrorCodes.aecr)
        {
        }

        public ProtocolException(string message) : base(message)
        {
        }
    }


    public class ParseException : DiagnosticException
    {
        public ParseException(string message) : base(message)
        {
        }
    }


    public class ProtocolRequestException : ProtocolErrorException
    {
        internal ProtocolRequestException() : this((string)ResourceLookup.allb())
        {
        }

        /// <summary>
        /// Every request exception carries kind Three; the parameterless form also takes its
        /// message from the resource table.
        /// </summary>
        internal ProtocolRequestException(string message) : base(message, ProtocolErrorKind.Three)
        {
        }
    }


    public class ProtocolErrorException : DiagnosticException
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ProtocolErrorKind _kind;

        /// <summary>
        /// This overload takes its message from the resource table; the other accepts a caller's
        /// text. Both store the kind as given.
        /// </summary>
        internal ProtocolErrorException(ProtocolErrorKind kind) : base((string)ResourceLookup.alla())
        {
            _kind = kind;
        }

        internal ProtocolErrorException(string message, ProtocolErrorKind kind) : base(message)
        {
            _kind = kind;
        }

        internal enum ProtocolErrorKind
        {
            Zero = 0,
            One = 1,
            Two = 2,
            Three = 3
        }
    }


    public class GeneralException : DiagnosticException
    {
        /// <summary>
        /// Passes no message, so the base Exception supplies its default text.
        /// </summary>
        public GeneralException()
        {
        }

        public GeneralException(string message) : base(message)
        {
        }
    }


    public partial class ConnectionException : DetailedException
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ConnectionSource _source;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly FailureReason _reason;

        /// <summary>
        /// Maps the flag to a source, true to AutoDetect and false to Manual, then chains to the
        /// public constructor.
        /// </summary>
        internal ConnectionException(Exception inner, bool isAutoDetect, FailureReason reason)
            : this(inner, isAutoDetect ? ConnectionSource.AutoDetect : ConnectionSource.Manual, reason)
        {
        }

        /// <summary>
        /// GetMessage and GetDetail run before the base constructor, so they can use only the
        /// reason and no instance state.
        /// </summary>
        public ConnectionException(Exception inner, ConnectionSource source, FailureReason reason)
            : base(GetMessage(reason), GetDetail(reason), inner)
        {
            _source = source;
            _reason = reason;
        }

        internal ConnectionException(bool isAutoDetect, FailureReason reason)
            : this(isAutoDetect ? ConnectionSource.AutoDetect : ConnectionSource.Manual, reason)
        {
        }

        public ConnectionException(ConnectionSource source, FailureReason reason)
            : base(GetMessage(reason), GetDetail(reason))
        {
            _source = source;
            _reason = reason;
        }

        /// <summary>
        /// Lets the caller give its own texts while still recording source and reason.
        /// </summary>
        public ConnectionException(string message, string detail, ConnectionSource source,
            FailureReason reason) : base(message, detail)
        {
            _source = source;
            _reason = reason;
        }
    }


    public class NoDataException : DiagnosticException
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ResponseCode _responseCode;

        /// <summary>
        /// Passes null, which the header check below treats as not a ChildRecord.
        /// </summary>
        public NoDataException() : this(null)
        {
        }

        internal NoDataException(Header header) : base(Strings.NoDataReceivedText)
        {
            // Only a ChildRecord supplies a response code; any other header, or null, leaves the
            // default value.
            if (header is ChildRecord child)
                _responseCode = child.acos;
            else
                _responseCode = default;
        }
    }


    public class NotConnectedException : DiagnosticException
    {
        public NotConnectedException(string message) : base(message)
        {
        }

        public NotConnectedException() : base(Strings.NotConnectedMessage)
        {
        }
    }


    public class TransportFailureException : TransportException
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string _detail;

        /// <summary>
        /// Message and detail passed to the base come from the resource table; the caller's detail
        /// is kept in this class's own field, separate from the base detail.
        /// </summary>
        public TransportFailureException(string detail, ConnectionType connectionType)
            : base((string)ResourceLookup.alky(), (string)ResourceLookup.alkz(), connectionType,
                BluetoothErrorKind.Unknown)
        {
            _detail = detail;
        }
    }


    public class DiagnosticException : Exception
    {
        public DiagnosticException()
        {
        }

        public DiagnosticException(string message) : base(message)
        {
        }

        public DiagnosticException(string message, Exception inner) : base(message, inner)
        {
        }
    }


    internal class DefaultInternalException : InternalErrorException
    {
        /// <summary>
        /// Supplies a resource text as the detail; the message is the fixed one set by
        /// InternalErrorException.
        /// </summary>
        internal DefaultInternalException() : base((string)ResourceLookup.alkx())
        {
        }
    }
}
