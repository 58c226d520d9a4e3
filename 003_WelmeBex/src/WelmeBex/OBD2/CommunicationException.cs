using System;
using WelmeBex.Resources.General;

namespace WelmeBex.OBD2;

/// <summary>
/// The exception that is thrown when a requested operation could not complete because of a communication problem.
/// </summary>
public class CommunicationException : WelmeBexException
{
    /// <summary>
    /// The resolution is read only after construction and is inherited by the derived communication
    /// exceptions.
    /// </summary>
    private readonly string _resolution;

    public CommunicationException(string message, string resolution = null, Exception innerException = null)
        : base(message, innerException)
    {
        _resolution = resolution;
    }

    /// <summary>
    /// Gets a user resolution for the communication exception.
    /// </summary>
    public string Resolution => _resolution;
}
