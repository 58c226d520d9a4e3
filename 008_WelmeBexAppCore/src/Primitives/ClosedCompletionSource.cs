/*
 * Completes its task through SetClosed, so awaiters see the close.
 */
using WelmeBex.AppCore.Interfaces;

namespace WelmeBex.AppCore.Primitives;

public class ClosedCompletionSource : TaskCompletionSource, INotifyClosed
{
    public void SetClosed()
    {
        // Like SetResult, a second call throws, since the task completes once.
        SetResult();
    } // SetClosed
} // ClosedCompletionSource
