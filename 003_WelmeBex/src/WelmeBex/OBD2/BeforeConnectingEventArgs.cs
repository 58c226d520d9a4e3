/*
 * Immutable event data carrying one InterfaceCommunicationType value; the constructor is internal,
 * so only this assembly can create it and handlers can only read the value.
 */
using WelmeBex.OBD2.Communications;
using System;

namespace WelmeBex.OBD2;

public class BeforeConnectingEventArgs : EventArgs
{
    private readonly InterfaceCommunicationType _interfaceCommunicationType;
        
    internal BeforeConnectingEventArgs( InterfaceCommunicationType interfaceCommunicationType )
    {
        _interfaceCommunicationType = interfaceCommunicationType;
    }

    public InterfaceCommunicationType InterfaceCommunicationType
    {
        get
        {
            return _interfaceCommunicationType;
        }
    }
}
