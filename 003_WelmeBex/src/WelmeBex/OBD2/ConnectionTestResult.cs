using System;
using WelmeBex.OBD2.Communications.Drivers;

namespace WelmeBex.OBD2;

/// <summary>
/// Provides information about the result of a connection test for an individual OBD2 interface or vehicle.
/// </summary>
public class ConnectionTestResult
{
    /// <summary>
    /// DidConnect can be set internally, and Error is publicly settable, so the two values are not
    /// tied to each other by this class.
    /// </summary>
    private bool _didConnect;
    private Exception _error;
    /// <summary>
    /// The retry flag and the retry settings have private setters, so only this class can assign
    /// them.
    /// </summary>
    private bool _retryOnFailure;
    private ConnectionSettings _retryConnectionSettings;

    /// <summary>
    /// Gets whether the connection test was successful.
    /// </summary>
    public bool DidConnect
    {
        get => _didConnect;
        internal set => _didConnect = value;
    }

    /// <summary>
    /// Gets or sets the error that occurred during the test, if any.
    /// </summary>
    /// <remarks>
    /// This value will be null if the test was successful.
    /// </remarks>
    public Exception Error
    {
        get => _error;
        set => _error = value;
    }

    /// <summary>
    /// Gets whether a retry should be attempted if the test did not succeed.
    /// </summary>
    internal bool RetryOnFailure
    {
        get => _retryOnFailure;
        private set => _retryOnFailure = value;
    }

    /// <summary>
    /// Gets alternate connection settings to try and connect with if the test did not succeed.
    /// </summary>
    internal ConnectionSettings RetryConnectionSettings
    {
        get => _retryConnectionSettings;
        private set => _retryConnectionSettings = value;
    }
}
