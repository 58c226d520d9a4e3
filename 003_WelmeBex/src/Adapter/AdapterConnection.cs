/*
 * Connects to the adapter over one transport at a time. Detection tries the serial handler first,
 * then the Wi-Fi connector, and stops at the first non-null result. Initialization opens the
 * channel through StartAsync and OpenCommsAsync, runs the setup steps in order, and only then
 * stores the result and options. Every path calls onm with a kind before it casts or uses
 * Transport2, the one link they all share. The connecting and IsRunning flags are cleared in
 * finally blocks whatever the outcome, and Dispose releases the link and drops the stream
 * references.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using App.Core;
using Diagnostics;
using Model;
using SerialLink;
using Tables;
using Tokens;
using ar;
using at;
using ay;

namespace Adapter
{
    /// <summary>
    /// The ELM adapter.
    /// </summary>
    partial class AdapterConnection : AdapterTransportBase
    {
        #region private data

        private const char Delimiter = '|';
        private const int MaxAttempts = 10;
        /// <summary>
        /// Link in use for the current connection kind; the paths below read it right after calling
        /// onm with that kind, and Dispose clears it to null.
        /// </summary>
        protected AdapterLink Transport2;
        private const int BufferSize = 128;
        private ByteReader reader;
        private Stream inputStream;
        private Stream outputStream;
        private ProtocolInfo protocolInfo;
        /// <summary>
        /// Cleared when opening starts and again when InitializeAsync ends, whether it succeeds or
        /// fails.
        /// </summary>
        private bool connecting;
        private ConnectionType connectionType;
        /// <summary>
        /// Reset to null on every open and assigned only once all of InitializeAsync's setup steps
        /// have passed.
        /// </summary>
        private ConnectionResult connectionResult;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DiagnosticLog diagnosticLog;

        /// <summary>
        /// Created once per instance and never replaced; OpenCommsAsync resets its contents in
        /// place instead.
        /// </summary>
        protected readonly ConnectionState connectionState = new ConnectionState();
        readonly ResponseState responseState = new ResponseState();
        readonly LookupTable lookupTable = new LookupTable();

        static readonly int carriageReturnWaitTimeout_msec = 5000;

        static readonly int firstExchangeDelay_msec = 1000;

        /// <summary>
        /// Passed as 8000 ms to Move, together with transitionLingeringDelay_msec as 2000 ms,
        /// during InitializeAsync.
        /// </summary>
        static readonly int deviceTimeout_msec = 8000;

        static readonly int transitionLingeringDelay_msec = 2000;

        static readonly int freeResourcesLingeringDelay_msec = 2000;

        static readonly char theCarriageReturnCharacter = '\r';

        /// <summary>
        /// 13 is the ASCII code of the carriage-return character above, so checks on bytes and on
        /// chars agree.
        /// </summary>
        static readonly byte theCarriageReturnByte = 13;

        static byte thePromptByte = 62;

        /// <summary>
        /// Pairs a code with its message type; both are fixed at construction, and the message
        /// classes below wrap one as their gist.
        /// </summary>
        internal class AdapterMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            readonly AdapterMessageType messageType;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            readonly string code;

            internal AdapterMessage(string _code, AdapterMessageType _type)
            {
                code = _code;
                messageType = _type;
            }
        }

        internal class FlaggedAdapterMessage : AdapterMessageBase
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            readonly bool succeeded;

            internal FlaggedAdapterMessage(AdapterMessage gist, bool succeeded)
                : base(gist)
            {
                this.succeeded = succeeded;
            }
        }

        /// <summary>
        /// Has the same shape as QueryAdapterMessage, so only the class itself tells a text
        /// response from a query response.
        /// </summary>
        internal class TextAdapterMessage : AdapterMessageBase
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            readonly string response;

            internal TextAdapterMessage(AdapterMessage gist, string response)
                : base(gist)
            {
                this.response = response;
            }
        }

        internal class QueryAdapterMessage : AdapterMessageBase
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            readonly string response;

            internal QueryAdapterMessage(AdapterMessage gist, string response)
                : base(gist)
            {
                this.response = response;
            }
        }

        /// <summary>
        /// Stores the shared AdapterMessage for the three subclasses, which each add only their own
        /// payload.
        /// </summary>
        internal abstract class AdapterMessageBase
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] readonly AdapterMessage gist;

            protected AdapterMessageBase(AdapterMessage gist) { this.gist = gist; }
        }

        /// <summary>
        /// Read only when options are built, so changing it affects only options created
        /// afterwards, not existing copies.
        /// </summary>
        internal static class ConnectionDefaults
        {
            internal static int DefaultRetryCount = 3;
        }

        /// <summary>
        /// Connect settings, fixed once built; only the int overload sets the retry count, and only
        /// the third overload can set noFeedback to true.
        /// </summary>
        internal struct ConnectOptions
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            readonly bool primary;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            readonly int retries;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            readonly bool needsVehicleReadyWait;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            readonly bool noFeedback;

            internal ConnectOptions(bool p, bool needsVehicleReadyWait_sec, int retries)
            {
                this.primary = p;
                this.needsVehicleReadyWait = needsVehicleReadyWait_sec;
                this.retries = retries;
                // Set explicitly because a struct constructor must assign every field before it
                // returns.
                this.noFeedback = false;
            }

            internal ConnectOptions(bool p, bool needsVehicleReadyWait_sec)
            {
                this.primary = p;
                this.needsVehicleReadyWait = needsVehicleReadyWait_sec;
                // Takes DefaultRetryCount at this moment, which is 3 unless it has been changed.
                this.retries = ConnectionDefaults.DefaultRetryCount;
                this.noFeedback = false;
            }

            internal ConnectOptions(bool p, bool needsVehicleReadyWait_sec, bool currentDpidConnectionDoesNotSendReceiveFeedback)
            {
                this.primary = p;
                this.needsVehicleReadyWait = needsVehicleReadyWait_sec;
                this.noFeedback = currentDpidConnectionDoesNotSendReceiveFeedback;
                this.retries = ConnectionDefaults.DefaultRetryCount;
            }
        }

        /// <summary>
        /// Send settings, fixed once built; retries default to DefaultRetryCount unless the
        /// three-argument overload passes a count.
        /// </summary>
        internal struct SendOptions
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            readonly bool primary;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            readonly bool stripWhitespace;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            readonly int retries;

            internal SendOptions(bool p, bool conditionalStrippingOfWhitespae)
            {
                this.primary = p;
                this.stripWhitespace = conditionalStrippingOfWhitespae;
                this.retries = ConnectionDefaults.DefaultRetryCount;
            }

            internal SendOptions(bool p, bool conditionalStrippingOfWhitespae, int retries)
            {
                this.primary = p;
                this.stripWhitespace = conditionalStrippingOfWhitespae;
                this.retries = retries;
            }
        }

        internal partial class ConnectionState
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            bool flag1 = default(bool);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            bool flag2 = default(bool);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            bool flag3 = default(bool);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            ErrorInfo lastError = default(ErrorInfo);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            double elapsed = default(double);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            int counter = default(int);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            string lastText = default(string);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            CommandResult lastResult = default(CommandResult);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            bool flag4 = default(bool);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            bool flag5 = default(bool);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            int value1 = default(int);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            int value2 = default(int);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            readonly TimingState timing = new TimingState();

            /// <summary>
            /// Field initializers run first and yxl runs after them; OpenCommsAsync calls yxl
            /// again, so a reopened connection starts from the same routine as a new one.
            /// </summary>
            internal ConnectionState() { this.yxl(); }
        }

        partial class ResponseState
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] bool flag = default(bool);

            /// <summary>
            /// Like ConnectionState, yxp runs here and again on every open.
            /// </summary>
            internal ResponseState() { this.yxp(); }
        }

        /// <summary>
        /// The constructor is private, so instances can only be made from inside AdapterCommand
        /// itself.
        /// </summary>
        internal class AdapterCommand
        {
            readonly string text;
            readonly string extra;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)] readonly string key;

            /// <summary>
            /// The key comes from _q and the text from _r; _f is optional, and extra stays null
            /// when it is left out.
            /// </summary>
            private AdapterCommand(string _q, string _r, string _f = null)
            {
                this.key = _q;
                this.text = _r;
                this.extra = _f;
            }
        }

        internal partial class TimingState
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            bool flag1 = default(bool);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            bool flag2 = default(bool);
            /// <summary>
            /// yye runs after the two flags take their default of false.
            /// </summary>
            internal TimingState() { this.yye(); }
        }

        /// <summary>
        /// All thirteen labels are loaded from ResourceLookup on first use of any one of them; if a
        /// lookup throws, the type fails to initialize and every later access throws
        /// TypeInitializationException.
        /// </summary>
        private static class CommandStrings
        {
            internal static readonly string Label01;
            internal static readonly string Label02;
            internal static readonly string Label03;
            internal static readonly string Label04;
            internal static readonly string Label05;
            internal static readonly string Label06;
            internal static readonly string Label07;
            internal static readonly string Label08;
            internal static readonly string Label09;
            internal static readonly string Label10;
            internal static readonly string Label11;
            internal static readonly string Label12;
            internal static readonly string Label13;

            static CommandStrings()
            {
                Label01 = (string)(ResourceLookup.ahbv());
                Label02 = (string)(ResourceLookup.ahbw());
                Label03 = (string)(ResourceLookup.ahbx());
                Label04 = (string)(ResourceLookup.ahby());
                Label05 = (string)(ResourceLookup.ahbz());
                Label06 = (string)(ResourceLookup.ahca());
                Label07 = (string)(ResourceLookup.ahcb());
                Label08 = (string)(ResourceLookup.ahcc());
                Label09 = (string)(ResourceLookup.ahcd());
                Label10 = (string)(ResourceLookup.ahce());
                Label11 = (string)(ResourceLookup.ahcf());
                Label12 = (string)(ResourceLookup.ahcg());
                Label13 = (string)(ResourceLookup.ahch());
            }
        }

        #endregion

        /// <summary>
        /// Does no setup of its own; the options go to the base constructors.
        /// </summary>
        internal AdapterConnection(AdapterOptions p) : base(p)
        {
        }

        /// <summary>
        /// Each step has its own empty catch, so a failure in oly does not stop the link from being
        /// released, and neither step lets an exception out of Dispose.
        /// </summary>
        public override void Dispose()
        {
            try
            {
                oly(false, false);
            }
            catch
            {
            }

            try
            {
                // The link is copied and the field cleared before disposal, so a second Dispose
                // call finds null and skips link.Dispose.
                AdapterLink link = Transport2;
                Transport2 = null;
                if (link != null)
                    link.Dispose();
            }
            catch
            {
            }

            // Only the references are cleared, and they are cleared even if both steps above
            // failed.
            reader = null;
            inputStream = null;
            outputStream = null;
        }

        /// <summary>
        /// Returns the serial result if it is non-null; Wi-Fi is tried only when serial found
        /// nothing, and null means neither probe found a connection. The cancel token reaches only
        /// the serial probe; the Wi-Fi probe gets stopRequested alone.
        /// </summary>
        private async Task<ConnectionResult> DetectConnectionAsync(ConnectRequest request, Func<bool> stopRequested, CancellationToken cancel)
        {
            onm(ConnectionType.SerialPort);
            // The cast needs onm to have left a SerialPortHandler in Transport2; any other type
            // throws InvalidCastException.
            SerialPortHandler serial = (SerialPortHandler)Transport2;
            SerialPortConfig serialResult = serial.pfl(request, stopRequested, cancel);
            if (serialResult != null)
                return serialResult;

            // Throws OperationCanceledException if cancellation came during the serial probe, so
            // Wi-Fi is never tried after a cancel.
            cancel.ThrowIfCancellationRequested();

            onm(ConnectionType.Wifi);
            WifiConnector wifi = (WifiConnector)Transport2;
            WifiResult wifiResult = await wifi.ovz(request, stopRequested).ConfigureAwait(false);
            if (wifiResult != null)
                return wifiResult;

            return null;
        }

        /// <summary>
        /// Opens with reconnect set to true, then runs the setup steps in order. connectionResult
        /// and base.advf are stored only after every step has succeeded, so a failure leaves them
        /// null, as OpenCommsAsync reset them.
        /// </summary>
        private async Task InitializeAsync(ConnectionType kind, ConnectionResult info, ConnectionOptions options)
        {
            try
            {
                // ConfigureAwait(false) lets the rest of the method run on a pool thread, so it
                // must not rely on the caller's synchronization context.
                await StartAsync(kind, info, true).ConfigureAwait(false);
                try
                {
                    if (info.adxm)
                        oqh(info);
                    ons(options);
                    ooc();
                    Move(deviceTimeout_msec, transitionLingeringDelay_msec);
                    // Passes Label11, null and 2000 to opc as the last setup step; if it throws,
                    // connectionResult stays null.
                    opc(ProtocolStrings.Label11, null, 2000);
                    connectionResult = info;
                    base.advf = options;
                }
                catch (Exception ex)
                {
                    // ont receives the exception, the kind and true, and then the bare throw
                    // rethrows the original with its stack intact.
                    ont(ex, kind, true);
                    throw;
                }
            }
            finally
            {
                // Runs on success and on failure, so neither flag stays set after an attempt.
                connecting = false;
                IsRunning = false;
            }
        }

        private async Task StartAsync(ConnectionType kind, ConnectionResult info, bool reconnect)
        {
            try
            {
                // These three flags are cleared before each open attempt.
                advl = false;
                advm = false;
                base.advo = false;
                await OpenCommsAsync(kind, info).ConfigureAwait(false);
                try
                {
                    // If onq throws after the channel has opened, oqi is awaited with the same
                    // arguments before the exception is rethrown.
                    onq(kind, reconnect);
                }
                catch (Exception ex)
                {
                    await oqi(ex, kind, info, reconnect);
                    throw;
                }
            }
            finally
            {
                // OpenCommsAsync sets IsRunning to true; this clears it whether opening succeeds
                // or fails.
                IsRunning = false;
            }
        }

        /// <summary>
        /// Resets the session state, selects the link for kind, configures it with info and awaits
        /// its open. Any failure is logged and surfaced as a TransportException unless it already
        /// is one or is a ConnectCanceledException. An open that completes with Transport2.adxi
        /// false also fails.
        /// </summary>
        private async Task OpenCommsAsync(ConnectionType kind, ConnectionResult info)
        {
            connecting = false;
            connectionState.yxl();
            responseState.yxp();
            connectionResult = null;
            base.advf = null;
            onm(kind);
            IsRunning = true;
            omh();
            Transport2.__nf75d8735924407c2b78c3270(info);
            Context.mwk(string.Concat(ErrorCodes.aeea, (string)ResourceLookup.agzh(), info.__n800140de28e6a64cdc5623e9()));

            try
            {
                await Transport2.ovi().ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                // The cleanup call has its own empty catch, so its failure cannot replace the
                // original exception.
                try
                {
                    Transport2.__ne557a1388d7dc9f321567b8f();
                }
                catch
                {
                }

                Context.mwn(ex);
                Context.mwk(ErrorCodes.aeds);
                // These two types are rethrown unchanged, so callers can still tell a cancel from
                // a transport failure.
                if (ex is TransportException || ex is ConnectCanceledException)
                    throw;
                // Any other exception is wrapped with kind and the opening-communications error
                // kind, and kept as the inner exception.
                throw new TransportException(global::TaskExtensions.ExceptionFormatter.__na4d874ec64b19288b081899c(ex), adwl, kind, ex, BluetoothErrorKind.ErrorOccurredOpeningCommunications);
            }

            // This fails with the adapter-level error kind rather than the opening one, so callers
            // can tell the two cases apart.
            if (!Transport2.adxi)
            {
                Context.mwk(ErrorCodes.aeds);
                throw new TransportException(ErrorCodes.aeds, adwl, kind, BluetoothErrorKind.FailedToOpenCommunicationsWithAdapter);
            }

            // Reached only after a successful open, because every failure above throws first.
            onp();
        }

        internal enum AdapterMessageType { ElmCommand, ElmQuery, Vehicle }
    }
}
