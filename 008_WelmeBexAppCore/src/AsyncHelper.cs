namespace WelmeBex.AppCore;

public static class AsyncHelper
{
    /// <summary>
    /// Runs an asynchronous method to its end on the thread pool and blocks the caller until then.
    /// </summary>
    public static void RunSync(Func<Task> method) => Task.Run(method).GetAwaiter().GetResult();
}
