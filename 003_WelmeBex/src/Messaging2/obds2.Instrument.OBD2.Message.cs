/*
 * Starts and stops diagnostic sessions and parses raw frames from modules. DiagnosticSession moves
 * the adapter connection through ChangeStateAsync and then calls UpdateState, swallowing transport
 * failures only when Transport2 tolerates errors. MessageHeader classifies a frame by its first
 * byte, and ResponseParser reads an ID range from a reply to the version service. The exception
 * types cover invalid frames, unsupported services, wrong lengths, error codes, checksum failures
 * and protocol failures.
 */
using Adapter;
using App.Core;
using Diagnostics;
using Model;
using Results;
using Tokens;
using System;
using System.Threading.Tasks;

namespace Messaging2
{
    public partial class ResponseFrame
    {
        private byte[] _pid;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private byte _reqMode;
        /// <summary>
        /// The PID bytes are optional and stay null when omitted.
        /// </summary>
        internal ResponseFrame(byte reqMode, byte[] pid = null)
        {
            Mode = reqMode;
            _pid = pid;
        }
    }

	internal class ActiveSession: SessionStateBase
	{
		private bool _isDisposed;

		public ActiveSession()
		{
		}
	}

	internal partial class DiagnosticSession: AdapterConnection, ISessionHandler, IDisposable
	{
		private ActiveSession monitorSession;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool _isDisposed;

		internal DiagnosticSession(AdapterOptions options): base(options)
		{
		}

		/// <summary>
		/// The steps run in a fixed order: state change, log entry, start command, then a wait of
		/// StartupDelay before UpdateState.
		/// </summary>
		internal async Task StartSessionAsync(ConnectionType request, ConnectionResult options)
		{
			try
			{
				await ChangeStateAsync(request, options, false);
				Context.Log((string)ResourceLookup.SessionStarted(), LogLevel.LogLevel.Info);
				TextToken token = TextToken.Create((string)ResourceLookup.StartCommand());
				Send(in token);
				await Task.Delay(StartupDelay);
			}
			catch (TransportException)
			{
				// If the transport tolerates errors, the failure is logged and the remaining start
				// steps, including the command, are skipped, but UpdateState still runs. Otherwise
				// the exception propagates and UpdateState is not called.
				if (!Transport2.ToleratesErrors)
				{
					throw;
				}
				Context.Log((string)ResourceLookup.TransportErrorIgnored(), LogLevel.LogLevel.Info);
			}
			UpdateState();
		}

		/// <summary>
		/// Follows the same pattern as StartSessionAsync, without the log entry, start command or
		/// delay.
		/// </summary>
		internal async Task StopSessionAsync(ConnectionType request, ConnectionResult options)
		{
			try
			{
				await ChangeStateAsync(request, options, false);
			}
			catch (TransportException)
			{
				// Transport errors that the transport tolerates are dropped here without logging.
				if (!Transport2.ToleratesErrors)
				{
					throw;
				}
			}
			UpdateState();
		}
	}

	public partial class MessageHeader
	{
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private byte _service;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _isModuleResponse;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private ErrorKind _status;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private byte[] _payloadData;

        public MessageHeader(byte[] data)
        {
            // Null input is rejected before any byte is read.
            if (data == null) throw new ArgumentNullException((string)ResourceLookup.DataParameter());
            data = ShiftDataLeftToStart(data);

            if (!IsModuleResponse)
            {
                // The low six bits give the service: 0x86 and 0x46 both give 0x06.
                Service = (byte)(data[0] & 0x3F);

                // Bit 0x40 is tested first, so a byte with both high bits set, such as 0xC6, is
                // handled as a tester request.
                if ((data[0] & 0x40) == 0x40)
                {
                    IsModuleResponse = false;
                    ParseExternalTesterRequest(data);
                }
                else if ((data[0] & 0x80) == 0x80)
                {
                    IsModuleResponse = true;
                    // A reply needs at least three bytes with 0x01 in second place; the third byte
                    // is then the status. For example, {0x86, 0x01, 0x12} gives service 0x06 and
                    // status (ErrorKind)0x12, while a two-byte frame gets
                    // NegativeInvalidSubFunction.
                    if ((data.Length < 3) || (data[1] != 0x01))
                    {
                        Status = ErrorKind.NegativeInvalidSubFunction;
                    }
                    else
                    {
                        Status = (ErrorKind)data[2];
                    }
                }
                else
                {
                    // When neither high bit is set, the frame is treated as a module response with
                    // NegativeInvalidSubFunction.
                    IsModuleResponse = true;
                    Status = ErrorKind.NegativeInvalidSubFunction;
                }
            }
        }

		private MessageHeader()
		{

		}
	}

	public partial class ResponseParser
	{
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _requestedIdStart;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _requestedIdEnd;

        /// <summary>
        /// Accepts only headers whose service equals ResponseCodes.VersionCode and whose payload is
        /// exactly two bytes. For example, payload {0x10, 0x20} gives RequestedIdStart 16 and
        /// RequestedIdEnd 32. Any other service or payload length throws.
        /// </summary>
        internal ResponseParser(MessageHeader obd2ErrorMsg)
		{
			if (obd2ErrorMsg.Service != ResponseCodes.VersionCode)
			{
				throw new UnsupportedVersionException(string.Format((string)ResourceLookup.UnexpectedService(), obd2ErrorMsg.Service));
			}
			else
			{
				if ((obd2ErrorMsg.Payload == null) || (obd2ErrorMsg.Payload.Length != 2))
				{
					throw new InvalidLengthException((string)ResourceLookup.InvalidPayloadLength());
				}
				else
				{
					RequestedIdStart = obd2ErrorMsg.Payload[0];
					RequestedIdEnd = obd2ErrorMsg.Payload[1];
				}
			}
		}
	}

	/// <summary>
	/// Service byte constants; ResponseParser compares headers against VersionCode.
	/// </summary>
	public static class ResponseCodes
	{
		public static byte VersionCode = 0x06;
    	public static byte StatusCode = 0x07;
    	public static byte ClearCode = 0x08;
		public static byte ReadCode = 0x0A;
    	public static byte WriteCode = 0x0B;
    	public static byte ResetCode = 0x0F;
	}

	public class InvalidFrameException: Exception
	{
		public InvalidFrameException(string message): base(message)
		{
		}
	}

	public class UnsupportedVersionException: Exception
	{
		public UnsupportedVersionException(string message): base(message)
		{
		}
	}

	public class InvalidLengthException: Exception
	{
		public InvalidLengthException(string message): base(message)
		{
		}
	}

	public partial class ErrorCodeException: Exception
	{
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private ErrorKind _error;

        /// <summary>
        /// Carries the ErrorKind alongside the message.
        /// </summary>
        public ErrorCodeException(string message, ErrorKind error): base(message)
		{
			Error = error;
		}
	}

	public class ChecksumException: Exception
	{
		public ChecksumException(string message): base(message)
		{
		}
	}

	public class ProtocolException: Exception
	{
		public ProtocolException(string message): base(message)
		{
		}
	}
}
