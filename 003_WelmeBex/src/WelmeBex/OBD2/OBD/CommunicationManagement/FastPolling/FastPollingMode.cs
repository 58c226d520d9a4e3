namespace WelmeBex.OBD2.OBD.CommunicationManagement.FastPolling;

/// <summary>
/// Whether the adapter is polled as fast as it answers.
/// </summary>
public enum FastPollingMode
{
    Disabled,
    Enabled
}
