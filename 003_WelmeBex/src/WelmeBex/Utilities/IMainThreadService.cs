namespace WelmeBex.Utilities;

/// <summary>
/// Runs work on the app's main (UI) thread.
/// </summary>
public interface IMainThreadService
{
    /// <summary>
    /// True when the caller is on the main thread.
    /// </summary>
    bool RunningOnMainThread { get; }

    /// <summary>
    /// Queues the action on the main thread and returns at once.
    /// </summary>
    void BeginInvokeOnMainThread(Action action);

    /// <summary>
    /// Runs the action on the main thread; the task completes when it has run.
    /// </summary>
    Task InvokeOnMainThreadAsync(Action action);

    /// <summary>
    /// Runs the action on the main thread; the task completes when it has run.
    /// </summary>
    Task RunOnMainThreadAsync(Action action);
}

public static class MainThreadServiceExtensions
{
    /// <summary>
    /// Runs the asynchronous work on the main thread; the task completes when the work has.
    /// </summary>
    public static Task PostOnMainThreadAsync(this IMainThreadService mainThreadService, Func<Task> work)
    {
        var done = new TaskCompletionSource();
        mainThreadService.BeginInvokeOnMainThread(async () =>
        {
            try
            {
                await work();
                done.SetResult();
            }
            catch (Exception ex)
            {
                done.SetException(ex);
            }
        });
        return done.Task;
    }
}
