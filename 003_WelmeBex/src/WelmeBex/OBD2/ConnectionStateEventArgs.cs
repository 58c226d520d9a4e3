/*
 * Immutable event data with two flags fixed at construction, whether connected and whether the
 * user is disconnecting; nothing ties them together, so any combination can be passed.
 */
using System;

namespace WelmeBex.OBD2;

public class ConnectionStateEventArgs : EventArgs
{
    private readonly bool _connected;
    private readonly bool _isUserDisconnecting;
    public ConnectionStateEventArgs( bool connected, bool isUserDisconnecting )
    {
        _connected = connected;
        _isUserDisconnecting = isUserDisconnecting;
    }

    public bool Connected
    {
        get
        {
            return _connected;
        }
    }

    public bool IsUserDisconnecting
    {
        get
        {
            return _isUserDisconnecting;
        }
    }
}
