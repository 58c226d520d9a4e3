namespace WelmeBex.Utilities.Sync;

/// <summary>
/// A cloud provider that the user signs in to.
/// </summary>
public interface IRequireAuthentication
{
    bool IsConnected { get; }

    void Connect();
}
