using System;
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Communications.Drivers;
using WelmeBex.Resources.General;

namespace WelmeBex.OBD2;

/// <summary>
/// Exception that is thrown when a connection to the vehicle could not be established.
/// </summary>
public class ConnectionFailureException : CommunicationException
{
    /// <summary>
    /// The communication type is stored but is not exposed by any property of this class.
    /// </summary>
    private readonly InterfaceCommunicationType _communicationType;
    private readonly ConnectionFailureReason _reason;

    public ConnectionFailureException(InterfaceCommunicationType communicationType, ConnectionFailureReason reason, string resolution = null, Exception innerException = null)
        : base(resolution ?? reason.ToString(), resolution, innerException)
    {
        _communicationType = communicationType;
        _reason = reason;
    }

    /// <summary>
    /// Gets the reason for the connection failure.
    /// </summary>
    public ConnectionFailureReason Reason => _reason;

    /// <summary>
    /// Returns the resource phrase for help related to the reason for the connection failure.
    /// </summary>
    public string ReasonHelp => Strings.Get(_reason.ToString());
}
