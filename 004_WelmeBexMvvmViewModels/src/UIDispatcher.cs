namespace WelmeBex.Mvvm.ViewModels;

/// <summary>
/// Runs work on the app's main thread, or at once where there is no app or the caller is on it.
/// </summary>
internal static class UIDispatcher
{
    public static Task InvokeOnMainThreadAsync(Func<Task> action) =>
        Application.Current?.Dispatcher is { IsDispatchRequired: true } dispatcher ? dispatcher.DispatchAsync(action) : action();
}
