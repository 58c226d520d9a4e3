using Microsoft.Maui.ApplicationModel;
using WelmeBex.Utilities;

namespace WelmeBex.AppCore.Services;

/// <summary>
/// Runs work on the app's main thread through MAUI's MainThread.
/// </summary>
public class MainThreadService : IMainThreadService
{
    public bool RunningOnMainThread => MainThread.IsMainThread;

    public void BeginInvokeOnMainThread(Action action) => MainThread.BeginInvokeOnMainThread(action);

    public Task InvokeOnMainThreadAsync(Action action) => MainThread.InvokeOnMainThreadAsync(action);

    public Task RunOnMainThreadAsync(Action action) => MainThread.InvokeOnMainThreadAsync(action);
}
