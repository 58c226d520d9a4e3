using WelmeBex.AppCore.Services;
using MauiPermissionStatus = Microsoft.Maui.ApplicationModel.PermissionStatus;

namespace OBDFusion.Services;

/// <summary>
/// Permissions on MAUI's Permissions of the platform.
/// </summary>
public sealed class PermissionService : IPermissionService
{
    public Task<PermissionResult> RequestAccess(Permission permission) => permission switch
    {
        Permission.Notifications => checkAndRequestAsync<Permissions.PostNotifications>(),
        _ => Task.FromResult(PermissionResult.Unknown)
    };

    public Task OpenAppSettings() => MainThread.InvokeOnMainThreadAsync(AppInfo.Current.ShowSettingsUI);

    public Task<PermissionResult> CheckAndRequestLocationPermission() => checkAndRequestAsync<Permissions.LocationWhenInUse>();

    public async Task<PermissionDetails> GetLocationPermissionDetails() =>
        new() { Status = toResult(await Permissions.CheckStatusAsync<Permissions.LocationWhenInUse>()) };

    public Task<PermissionResult> CheckAndRequestExternalStoragePermission() => checkAndRequestAsync<Permissions.StorageWrite>();

    public Task<PermissionResult> CheckAndRequestBluetoothPermission() => checkAndRequestAsync<Permissions.Bluetooth>();

    public async Task<PermissionDetails> GetBluetoothPermissionDetails() =>
        new() { Status = toResult(await Permissions.CheckStatusAsync<Permissions.Bluetooth>()) };

    private static async Task<PermissionResult> checkAndRequestAsync<T>() where T : Permissions.BasePermission, new()
    {
        MauiPermissionStatus status = await Permissions.CheckStatusAsync<T>();
        if (status != MauiPermissionStatus.Granted)
            status = await MainThread.InvokeOnMainThreadAsync(Permissions.RequestAsync<T>);
        return toResult(status);
    }

    private static PermissionResult toResult(MauiPermissionStatus status) => status switch
    {
        MauiPermissionStatus.Denied => PermissionResult.Denied,
        MauiPermissionStatus.Disabled => PermissionResult.Disabled,
        MauiPermissionStatus.Granted => PermissionResult.Granted,
        MauiPermissionStatus.Restricted => PermissionResult.Restricted,
        MauiPermissionStatus.Limited => PermissionResult.Limited,
        _ => PermissionResult.Unknown
    };
}
