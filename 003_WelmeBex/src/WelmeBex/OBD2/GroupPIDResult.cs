using System;
using WelmeBex.OBD2.Parameters.Responses;

namespace WelmeBex.OBD2;

/// <summary>
/// Provides a result or error for a single PID that was parsed during a group request.
/// </summary>
public class GroupPIDResult
{
    /// <summary>
    /// A PID result and an exception may both be stored, so callers should check Error before they
    /// use Result.
    /// </summary>
    private readonly PIDUpdate _pidUpdate;
    private readonly PIDResult _result;
    private readonly Exception _exception;

    /// <summary>
    /// Gets the PID that is included in the result.
    /// </summary>
    public PIDUpdate PIDUpdate => _pidUpdate;

    /// <summary>
    /// Gets the result of parsing the PID.
    /// </summary>
    public PIDResult Result => _result;

    /// <summary>
    /// Gets the exception thrown while attempting to parse the pid.
    /// </summary>
    public Exception Error => _exception;
}
