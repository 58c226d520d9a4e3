using System;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using WelmeBex.Core;
using WelmeBex.Core.Logging;

namespace WelmeBex.AppCore.Services;

/// <summary>
/// IErrorService
/// </summary>
public interface IErrorService : IMessageLogService
{
    /// <summary>
    /// What an error concerns.
    /// </summary>
    public enum ErrorCategories
    {
        General,
        Settings,
    }

    /// <summary>
    /// Gets the logger.
    /// </summary>
    /// <value>
    /// The logger.
    /// </value>
    public IDebugLogger Logger { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    /// <summary>
    /// Displays the error.
    /// </summary>
    /// <param name="ex">The ex.</param>
    /// <param name="context">The context.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Task ShowError(Exception ex, string? context = null);

    /// <summary>
    /// Logs the error.
    /// </summary>
    /// <param name="ex">The ex.</param>
    /// <param name="context">The context.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void LogError(Exception ex, string? context = null);

    /// <summary>
    /// Logs an error that a step of the app ran into, and shows it to the user.
    /// </summary>
    public void NotifyError(Exception ex);

    /// <summary>
    /// Counts the errors of the categories that are logged; the watch of a key already watched goes
    /// on counting.
    /// </summary>
    public ErrorWatch AddWatch(string key, ErrorCategories[] categories);

    /// <summary>
    /// An error was logged: the failure it ended an operation with.
    /// </summary>
    public event EventHandler<EventArgs<FailableOperationResult<object?>>> ErrorAdded;

    /// <summary>
    /// Initializes this instance.
    /// </summary>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Task InitializeAsync();

    /// <summary>
    /// Sets the debug logging.
    /// </summary>
    /// <param name="enabled">if set to <c>true</c> [enabled].</param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Task SetDebugLoggingEnabledAsync(bool enabled);

    /// <summary>
    /// Shutdowns this instance.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Shutdown();
}
