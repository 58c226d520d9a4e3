/*
 * Drives a classic Bluetooth serial link to an adapter. InitializeCommunicator must run first to
 * store the settings. Opening then checks the address and the radio, tries up to three connects in
 * turn and keeps the socket's stream, which serves as both input and output. Each attempt first
 * closes any earlier socket, so only one is held at a time, and a failed attempt closes its own.
 * Timeouts live in fields and are applied to the stream whenever one exists.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using InTheHand.Net;
using InTheHand.Net.Bluetooth;
using InTheHand.Net.Sockets;
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Communications.Adapters;
using WelmeBex.OBD2.Logging;
using WelmeBex.Resources;

using String = System.String;
using Thread = System.Threading.Thread;

namespace WelmeBex.OBD2.Communications.Drivers.Bluetooth;

internal class BluetoothDriver : CommunicationDriver
{
    protected BluetoothClient bluetoothSocket;
    protected BluetoothSettings bluetoothSettings;
    /// <summary>
    /// In milliseconds; it also bounds each connect attempt, not only reads.
    /// </summary>
    private int readTimeout = 5000;
    private int writeTimeout = 5000;
    /// <summary>
    /// Null until a connect succeeds, and again after CloseCommunications.
    /// </summary>
    private Stream stream;

    internal BluetoothDriver(MessageLog messageLog) : base(messageLog)
    {
    }

    internal static Guid BluetoothSerialPortUUID => BluetoothService.SerialPort;

    internal override bool IsOpen => bluetoothSocket != null && bluetoothSocket.Connected;

    internal override int ReadTimeout => readTimeout;

    internal override int WriteTimeout => writeTimeout;

    /// <summary>
    /// Some stacks fail with the service lookup, so a socket may be opened on RFCOMM channel 1
    /// directly as a fallback. A quick connect skips it.
    /// </summary>
    private bool ShouldTryCreatingSocketUsingReflection => !bluetoothSettings.QuickConnect;

    internal static string ErrorConnectingResolution => OBD2Localization.PleaseVerifyThatTheSpecifiedDeviceIsAvailableOnTheExpectedPort;

    /// <summary>
    /// When set, only insecure RFCOMM sockets are tried, which avoids pairing or encryption
    /// requirements. A quick connect goes straight to them.
    /// </summary>
    private bool UseOnlyInsecureCommunications => bluetoothSettings.QuickConnect;

    internal override void InitializeCommunicator(ConnectionSettings settings)
    {
        bluetoothSettings = (BluetoothSettings)settings;
    }

    /// <summary>
    /// Checks the radio, then connects to the adapter's serial port service: secure, insecure,
    /// then on channel 1. The last failure is reported.
    /// </summary>
    protected override async Task OpenCommunicationsCoreAsync(CancellationToken cancellationToken)
    {
        // Fails before the radio is touched if settings are missing, the address is blank, or the
        // address does not parse as a Bluetooth address.
        if (bluetoothSettings == null || !bluetoothSettings.HasDeviceAddress || !BluetoothAddress.TryParse(bluetoothSettings.DeviceAddress, out var address))
            throw new ConnectionFailureException(InterfaceCommunicationType.Bluetooth, ConnectionFailureReason.BluetoothUnableToConnectToDevice, ErrorConnectingResolution);

        // Reading the radio can throw. Any such error other than the failure raised here is
        // reported as Bluetooth not enabled. A null radio passes this check, because the
        // null-conditional comparison is false.
        try
        {
            if (bluetoothSettings.DefaultAdapter?.Mode == RadioMode.PowerOff)
                throw new ConnectionFailureException(InterfaceCommunicationType.Bluetooth, ConnectionFailureReason.BluetoothNotEnabled);
        }
        catch (Exception ex) when (ex is not ConnectionFailureException)
        {
            throw new ConnectionFailureException(InterfaceCommunicationType.Bluetooth, ConnectionFailureReason.BluetoothNotEnabled, ErrorConnectingResolution, ex);
        }

        messageLog?.WriteLine($"Connecting to {bluetoothSettings.GetConnectionName()}");
        // Starts as not succeeded, so a quick connect skips the secure try and goes straight to
        // the insecure one.
        var result = new BluetoothTryConnectResult();
        if (!UseOnlyInsecureCommunications)
            result = await TryConnectAsync(new BluetoothEndPoint(address, BluetoothSerialPortUUID), true, cancellationToken).ConfigureAwait(false);
        if (!result.Succeed)
            result = await TryConnectAsync(new BluetoothEndPoint(address, BluetoothSerialPortUUID), false, cancellationToken).ConfigureAwait(false);
        if (!result.Succeed && ShouldTryCreatingSocketUsingReflection)
            result = await TryConnectAsync(new BluetoothEndPoint(address, BluetoothSerialPortUUID, 1), false, cancellationToken).ConfigureAwait(false);
        // result.Failure holds the exception of the last attempt made, whichever one that was.
        if (!result.Succeed)
            throw new ConnectionFailureException(InterfaceCommunicationType.Bluetooth, ConnectionFailureReason.BluetoothUnableToConnectToDevice, ErrorConnectingResolution, result.Failure);

        // Timeouts may have been set before any stream existed, so they are pushed onto the new
        // stream here.
        stream = bluetoothSocket.GetStream();
        SetTimeouts(readTimeout, writeTimeout);
    }

    private async Task<BluetoothTryConnectResult> TryConnectAsync(BluetoothEndPoint endPoint, bool secure, CancellationToken cancellationToken)
    {
        // Drops any socket left from an earlier attempt, so only one socket is ever held.
        CloseCommunications();
        // Authentication and encryption both follow secure: true for the first try, false for the
        // rest.
        bluetoothSocket = new BluetoothClient { Authenticate = secure, Encrypt = secure };
        try
        {
            // Connect blocks, so it runs on the thread pool. WaitAsync bounds the wait by
            // readTimeout (5000 ms unless changed) and by cancellation; running past the limit
            // throws a TimeoutException.
            await Task.Run(() => bluetoothSocket.Connect(endPoint), cancellationToken).WaitAsync(TimeSpan.FromMilliseconds(readTimeout), cancellationToken).ConfigureAwait(false);
            return new BluetoothTryConnectResult { Succeed = true };
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            // Cancellation escapes to the caller. Every other error, including the timeout, is
            // logged, closes the socket and comes back as a failed result.
            messageLog?.WriteLine($"Bluetooth connect ({(secure ? "secure" : "insecure")}, {endPoint}) failed: {ex.Message}");
            CloseCommunications();
            return new BluetoothTryConnectResult { FailureMessage = ex.Message, Failure = ex };
        }
    }

    internal override Stream GetBaseInputStream() => stream;

    internal override Stream GetBaseOutputStream() => stream;

    /// <summary>
    /// Returns early when the settings ask for it or the stream is not a NetworkStream. Otherwise
    /// it reads and discards 256-byte chunks until no data is pending.
    /// </summary>
    internal override void ClearInputBuffer()
    {
        if (bluetoothSettings.DoNotClearInputBuffer || stream is not System.Net.Sockets.NetworkStream networkStream)
            return;
        var discard = new byte[256];
        while (networkStream.DataAvailable)
            networkStream.Read(discard, 0, discard.Length);
    }

    /// <summary>
    /// Only a NetworkStream can report pending data; any other stream, or null, reports none.
    /// </summary>
    internal override bool IsDataAvailable(Stream stream) => stream is System.Net.Sockets.NetworkStream networkStream && networkStream.DataAvailable;

    /// <summary>
    /// Stores the values even when no stream exists, so they take effect once one is opened.
    /// </summary>
    internal override void SetTimeouts(int readTimeout, int writeTimeout)
    {
        this.readTimeout = readTimeout;
        this.writeTimeout = writeTimeout;
        if (stream != null && stream.CanTimeout)
        {
            stream.ReadTimeout = readTimeout;
            stream.WriteTimeout = writeTimeout;
        }
    }

    /// <summary>
    /// Works when nothing is open: it drops the stream reference, then disposes and clears the
    /// client.
    /// </summary>
    internal override void CloseCommunications()
    {
        stream = null;
        bluetoothSocket?.Dispose();
        bluetoothSocket = null;
    }

    public override void Dispose() => CloseCommunications();

    /// <summary>
    /// Outcome of one connect attempt: either Succeed, or the exception and its message.
    /// </summary>
    private class BluetoothTryConnectResult
    {
        private bool succeed;
        private string failureMessage;

        internal bool Succeed
        {
            get => succeed;
            set => succeed = value;
        }

        internal string FailureMessage
        {
            get => failureMessage;
            set => failureMessage = value;
        }

        internal Exception Failure { get; set; }

        public BluetoothTryConnectResult()
        {
        }
    }
}
