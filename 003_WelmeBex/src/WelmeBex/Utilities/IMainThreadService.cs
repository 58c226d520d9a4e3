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

    /// <summary>
    /// Queues the action on the main thread; the dispatcher here runs its queue in order, so the
    /// priority is not told apart.
    /// </summary>
    public static void BeginInvokeOnMainThread(this IMainThreadService mainThreadService, Action action, DispatchPriority priority) =>
        mainThreadService.BeginInvokeOnMainThread(action);

    /// <summary>
    /// The function's result, worked out on the main thread; the caller waits for it.
    /// </summary>
    public static T InvokeOnMainThread<T>(this IMainThreadService mainThreadService, Func<T> function)
    {
        if (mainThreadService.RunningOnMainThread)
            return function();

        T result = default;
        mainThreadService.InvokeOnMainThreadAsync(() => result = function()).Wait();
        return result;
    }

    /// <summary>
    /// Completes once the delay has passed and the main thread has run what was queued on it.
    /// </summary>
    public static async Task InvokeOnMainThreadWithDelay(this IMainThreadService mainThreadService, int milliseconds)
    {
        await Task.Delay(milliseconds);
        await mainThreadService.InvokeOnMainThreadAsync(() => { });
    }
}

/// <summary>
/// How soon queued work should run on the main thread.
/// </summary>
public enum DispatchPriority
{
    Background,
    Normal
}
