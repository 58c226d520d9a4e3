namespace WelmeBex.Utilities
{
    /// <summary>
    /// Runs work on the user interface thread.
    /// </summary>
    public interface IMainThreadService
    {
        Task RunOnMainThreadAsync(Action action);
    }
}
