namespace WelmeBex.AppCore.Services;

/// <summary>
/// Runs an action of a screen, showing what it throws through the error service.
/// </summary>
public static class ErrorServiceExtensions
{
    public static Task InvokeActionAsync(this IErrorService errorService, Func<Task> action, string context)
        => errorService.RunAndShowErrorsAsync(action, context);

    /// <summary>
    /// Runs the action; an error it throws is shown. False when it threw.
    /// </summary>
    public static async Task<bool> RunAndShowErrorsAsync(this IErrorService errorService, Func<Task> action, string? context = null)
    {
        try
        {
            await action();
            return true;
        }
        catch (Exception ex)
        {
            await errorService.ShowError(ex, context);
            return false;
        }
    }

    /// <summary>
    /// The error service shows each error as it is raised, so none is left for the entity to handle.
    /// </summary>
    public static Task HandleIfErrorExistsAsync(this IErrorService errorService, string entityName) => Task.CompletedTask;

    public static Task InvokeActionAsync(this IErrorService errorService, Action action, string context)
        => errorService.InvokeActionAsync(() =>
        {
            action();
            return Task.CompletedTask;
        }, context);

    /// <summary>
    /// Shows the error, or only logs it.
    /// </summary>
    public static void HandleError(this IErrorService errorService, object sender, Exception ex, bool show = true)
    {
        if (show)
            _ = errorService.ShowError(ex, sender?.GetType().Name);
        else
            errorService.LogError(ex, sender?.GetType().Name);
    }
}
