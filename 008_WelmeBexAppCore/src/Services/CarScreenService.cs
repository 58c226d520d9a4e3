using WelmeBex.AppCore.CarScreen;
using WelmeBex.OBD2.TroubleCodes;

namespace WelmeBex.AppCore.Services;

/// <summary>
/// Stands in for the car screen (CarPlay, Android Auto), a device this machine doesn't have: it
/// is not supported, never connects and has no configuration.
/// </summary>
public class CarScreenService : ICarScreenService
{
    private bool isConnected;
    private ICarScreenAlertHandler alertHandler;

    public bool IsSupported => false;

    public string Name => "None";

    public bool IsConnected
    {
        get => isConnected;
        set
        {
            isConnected = value;
            IsConnectedChanged?.Invoke(this, new BoolChangedEventArgs(value));
        }
    }

    public bool IsActive { get; private set; }

    public int MaxNumberOfScreens => 0;

    public int MaxNumberOfPIDsPerScreen => 0;

    public CarScreenConfiguration Configuration => null;

    public void SetIsActive(bool isActive) => IsActive = isActive;

    public Task LoadConfigurationAsync() => Task.CompletedTask;

    public Task SaveConfigurationAsync() => Task.CompletedTask;

    public ReadCodeOptions GetReadCodeOptions() => new();

    public void SetAlertHandler(ICarScreenAlertHandler handler) => alertHandler = handler;

    public event EventHandler<BoolChangedEventArgs> IsConnectedChanged;

    public event EventHandler ConfigurationLoaded;

    public event EventHandler ConfigurationReloaded;
}
