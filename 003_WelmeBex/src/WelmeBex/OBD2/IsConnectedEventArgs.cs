/*
 * Immutable event data with two flags fixed at construction, IsConnected and IsUserCancelled;
 * nothing ties them together, so any combination can be passed and handlers can only read them.
 */
using System;

namespace WelmeBex.OBD2;

public class IsConnectedEventArgs : EventArgs
{            
    private readonly bool _isConnected;
    private readonly bool _isUserCancelled;

    public IsConnectedEventArgs( bool isConnected, bool isUserCancelled )
    {
        _isConnected = isConnected;
        _isUserCancelled = isUserCancelled;
    }

    public bool IsConnected
    {
        get
        {
            return _isConnected;
        }
    }

    public bool IsUserCancelled
    {
        get
        {
            return _isUserCancelled;
        }
    }
}
