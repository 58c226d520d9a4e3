/*
 * Event-data classes for the OBD2 layer, carrying raw bytes, interface and ECU connection state,
 * the selected ECU, user messages with captions, and connect results.
 */
using System;
using System.Collections.Generic;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Logging;


namespace WelmeBex.OBD2
{
    public class ByteArrayEventArgs : EventArgs
    {
        public ByteArrayEventArgs(byte[] data)
        {
        }

        public byte[] Data { get; private set; }
    }

    public class ConnectionStatusDetailsEventArgs : EventArgs
    {
        public ConnectionStatusDetailsEventArgs(bool interfaceConnected, bool ecuConnected)
        {
        }

        /// <summary>
        /// This overload adds a connecting flag to the interface and ECU flags.
        /// </summary>
        public ConnectionStatusDetailsEventArgs(bool interfaceConnected, bool ecuConnected, bool connecting)
        {
        }

        public bool InterfaceConnected { get; private set; }
        public bool ECUConnected { get; private set; }
        /// <summary>
        /// Unlike the other properties, Connecting has an internal setter, so code anywhere in this
        /// assembly can change it after construction.
        /// </summary>
        public bool Connecting { get; internal set; }
    }

    public class ConnectionStateEventArgs : EventArgs
    {
        public ConnectionStateEventArgs(bool connected, bool isUserDisconnecting)
        {
        }

        public bool Connected { get; private set; }
        public bool IsUserDisconnecting { get; private set; }
    }

    public class SelectedECUEventArgs : EventArgs
    {
        /// <summary>
        /// The constructor takes both dictionaries keyed by EcuId, along with the active EcuId.
        /// </summary>
        public SelectedECUEventArgs(
            Dictionary<EcuId, SupportedPIDs> supportedPIDs,
            Dictionary<EcuId, string> ecuNames,
            EcuId activeECU)
        {
        }

        /// <summary>
        /// ActiveECU is write-only.
        /// </summary>
        public EcuId ActiveECU { set { } }
    }

    public class UserMessageEventArgs : EventArgs
    {
        public UserMessageEventArgs(string caption, string message)
        {
        }

        public string Caption { get; private set; }
        public string Message { get; private set; }
    }

    /// <summary>
    /// MessageEventArgs takes a message but exposes no property for it.
    /// </summary>
    public class MessageEventArgs : EventArgs
    {
        public MessageEventArgs(string message)
        {
        }
    }

    public class IsConnectedEventArgs : EventArgs
    {
        public IsConnectedEventArgs(bool isConnected, bool isUserCancelled)
        {
        }

        public bool IsConnected { get; private set; }
        
        public bool IsUserCancelled { get; private set; }
    }
}
