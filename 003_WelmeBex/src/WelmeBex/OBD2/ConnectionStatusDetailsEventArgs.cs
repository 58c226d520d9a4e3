/*
 * Event data describing link state as two fixed flags, interface and ECU connected, plus a
 * Connecting flag the assembly can change later; ConnectionStatus folds all three into one enum
 * value.
 */
using System;

namespace WelmeBex.OBD2;

public class ConnectionStatusDetailsEventArgs : EventArgs
{
    private readonly bool _interfaceConnected;
    private readonly bool _ecuConnected;
    private bool _connecting;

    /// <summary>
    /// Leaves _connecting at its default of false.
    /// </summary>
    public ConnectionStatusDetailsEventArgs(bool interfaceConnected, bool ecuConnected)
    {
        _interfaceConnected = interfaceConnected;
        _ecuConnected = ecuConnected;
    }

    public ConnectionStatusDetailsEventArgs(bool interfaceConnected, bool ecuConnected, bool connecting)
    {
        _interfaceConnected = interfaceConnected;
        _ecuConnected = ecuConnected;
        _connecting = connecting;
    }

    /// <summary>
    /// Ignores Connecting, so this can be true while ConnectionStatus reports Connecting.
    /// </summary>
    public bool Connected
    {
        get
        {
            return InterfaceConnected && ECUConnected;
        }
    } 
        
    public bool InterfaceConnected
    {
        get
        {
            return _interfaceConnected;
        }
    }

    public bool ECUConnected
    {
        get
        {
            return _ecuConnected;
        }
    }

    public bool Connecting
    {
        get
        {
            return _connecting;
        }
        internal set
        {
            _connecting = value;
        }
    }

    public ConnectionStatus ConnectionStatus
    {
        get
        {
            // Interface down outranks everything, then Connecting outranks the ECU flag: (true,
            // true, true) gives Connecting, (true, false, false) gives ConnectedToInterface,
            // (false, true, false) gives NotConnected.
            return InterfaceConnected ? (Connecting ? ConnectionStatus.Connecting : ECUConnected ? ConnectionStatus.ConnectedToECU : ConnectionStatus.ConnectedToInterface) : ConnectionStatus.NotConnected;
        }
    }
}
