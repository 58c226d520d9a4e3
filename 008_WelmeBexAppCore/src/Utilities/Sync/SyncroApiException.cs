namespace WelmeBex.Utilities.Sync;

/// <summary>
/// A cloud provider failed to connect or to move a file.
/// </summary>
public class SyncroApiException(string message, Exception innerException) : Exception(message, innerException);
