/*
 * Wraps a lifecycle state as a message, stamped with the local clock time when constructed.
 */
namespace WelmeBex.AppCore.Primitives;

public class AppLifecycleMessage(AppLifecycleState state)
{
    private readonly AppLifecycleState mState = state;

    public AppLifecycleState State => mState;

    /// <summary>
    /// When the state changed.
    /// </summary>
    public DateTime OriginalNotificationTime { get; } = DateTime.Now;
}
