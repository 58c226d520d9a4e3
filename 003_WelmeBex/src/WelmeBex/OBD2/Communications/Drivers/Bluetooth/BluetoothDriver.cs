using System;
using System.Threading;
using Android.Bluetooth;
using Android.OS;
using Java.IO;
using Java.Lang;
using Java.Util;
using WelmeBex.OBD2.Abstractions;
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Communications.Adapters;
using WelmeBex.OBD2.Communications.Adapters.ELM327;
using WelmeBex.OBD2.Exceptions;
using WelmeBex.OBD2.Extensions;
using WelmeBex.OBD2.Logging;
using WelmeBex.OBD2.Properties;

using String = System.String;
using Thread = System.Threading.Thread;

namespace WelmeBex.OBD2.Communications.Drivers.Bluetooth;

/// <summary>
/// Classic Bluetooth driver that talks to the adapter over an RFCOMM socket.
/// </summary>
internal class BluetoothDriver : CommunicationDriver
{
    protected BluetoothSocket bluetoothSocket;
    protected BluetoothSettings bluetoothSettings;
    private int readTimeout;
    private int writeTimeout;

    /// <summary>
    /// Serial Port Profile UUID, which SPP-style OBD adapters expose for RFCOMM.
    /// </summary>
    internal static UUID BluetoothSerialPortUUID
    {
        get;
    }

    internal override bool IsOpen
    {
        get;
    }

    internal override int ReadTimeout
    {
        get;
    }

    internal override int WriteTimeout
    {
        get;
    }

    /// <summary>
    /// Some Android stacks fail with the public socket API, so a socket may be created through
    /// reflection as a fallback.
    /// </summary>
    private bool ShouldTryCreatingSocketUsingReflection
    {
        get;
    }

    internal static string ErrorConnectingResolution
    {
        get;
    }

    /// <summary>
    /// When set, only insecure RFCOMM sockets are tried, which avoids pairing or encryption
    /// requirements.
    /// </summary>
    private bool UseOnlyInsecureCommunications
    {
        get;
    }

    /// <summary>
    /// Result of a single connect attempt, carrying the failure text for reporting when Succeed is
    /// false.
    /// </summary>
    private class BluetoothTryConnectResult
    {
        private bool succeed;
        private string failureMessage;

        internal bool Succeed
        {
            get;
            set;
        }

        internal string FailureMessage
        {
            get;
            set;
        }

        public BluetoothTryConnectResult()
        {
        }
    }
}
