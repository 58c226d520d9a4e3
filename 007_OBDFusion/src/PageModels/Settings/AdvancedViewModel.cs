using WelmeBex.AppCore.Interfaces;
using WelmeBex.OBD2.OBD.CommunicationManagement.FastPolling;
using WelmeBex.Utilities.Settings;

namespace OBDFusion.PageModels.Settings;

/// <summary>
/// The advanced settings: how the adapter is polled and kept awake; each change is kept in the
/// preferences as it is made.
/// </summary>
public class AdvancedViewModel(Preferences preferences) : ILifecycleResponder
{
    public FastPollingMode FastPollingMode { get => preferences.FastPollingMode; set => preferences.FastPollingMode = value; }

    public bool CheckForBluetoothAdapterIfConnected { get => preferences.CheckForBluetoothAdapterIfConnected; set => preferences.CheckForBluetoothAdapterIfConnected = value; }

    public bool IsKeepAliveEnabled { get => preferences.IsKeepAliveEnabled; set => preferences.IsKeepAliveEnabled = value; }

    /// <summary>
    /// Raised as the page appears, to show the values as the preferences hold them.
    /// </summary>
    public event EventHandler? Refreshing;

    public Task OnPageAppearingAsync()
    {
        Refreshing?.Invoke(this, EventArgs.Empty);
        return Task.CompletedTask;
    }

    public Task OnPageDisappearingAsync() => Task.CompletedTask;

    public Task OnPageLoadedAsync() => Task.CompletedTask;

    public Task OnPageUnloadedAsync() => Task.CompletedTask;
}
