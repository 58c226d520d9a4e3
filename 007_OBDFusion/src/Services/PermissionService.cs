/*
 * Maps the app's permission requests onto MAUI's Permissions types. Each check-and-request helper
 * reads the current status and asks the user only when it isn't Granted. It then converts MAUI's
 * status into the app's PermissionResult. The details methods only check and never prompt. Where
 * checking throws NotImplementedException, the status counts as Granted, so no prompt follows.
 */
using WelmeBex.AppCore.Services;

namespace OBDFusion.Services;

/// <summary>
/// The platform's permissions, checked and asked for through MAUI's Permissions.
/// </summary>
public sealed class PermissionService : IPermissionService
{
    /// <summary>
    /// Only notifications are mapped; any other permission gives Unknown without asking.
    /// </summary>
    public Task<PermissionResult> RequestAccess(Permission permission) => permission switch
    {
        Permission.Notifications => checkAndRequestAsync<Permissions.PostNotifications>(),
        _ => Task.FromResult(PermissionResult.Unknown)
    };

    public Task OpenAppSettings() => MainThread.InvokeOnMainThreadAsync(AppInfo.Current.ShowSettingsUI);

    public Task<PermissionResult> CheckAndRequestLocationPermission() => checkAndRequestAsync<Permissions.LocationWhenInUse>();

    public Task<PermissionDetails> GetLocationPermissionDetails() => detailsAsync<Permissions.LocationWhenInUse>();

    public Task<PermissionResult> CheckAndRequestExternalStoragePermission() => checkAndRequestAsync<Permissions.StorageWrite>();

    public Task<PermissionResult> CheckAndRequestBluetoothPermission() => checkAndRequestAsync<Permissions.Bluetooth>();

    public Task<PermissionDetails> GetBluetoothPermissionDetails() => detailsAsync<Permissions.Bluetooth>();

    private static async Task<PermissionResult> checkAndRequestAsync<T>() where T : Permissions.BasePermission, new()
    {
        PermissionStatus status = await checkStatusAsync<T>();
        // Limited and Restricted also lead to a request, since only Granted skips it.
        if (status != PermissionStatus.Granted)
            status = await Permissions.RequestAsync<T>();
        return convert(status);
    }

    private static async Task<PermissionDetails> detailsAsync<T>() where T : Permissions.BasePermission, new() =>
        new() { Status = convert(await checkStatusAsync<T>()), Permissions = [typeof(T).Name] };

    /// <summary>
    /// A platform with no runtime permissions (a desktop; MAUI's Permissions have no implementation
    /// there) grants what the app declares.
    /// </summary>
    private static async Task<PermissionStatus> checkStatusAsync<T>() where T : Permissions.BasePermission, new()
    {
        // Only NotImplementedException counts as granted; any other exception from the check
        // reaches the caller.
        try { return await Permissions.CheckStatusAsync<T>(); }
        catch (NotImplementedException) { return PermissionStatus.Granted; }
    }

    /// <summary>
    /// Unknown and any status not listed here become Unknown.
    /// </summary>
    private static PermissionResult convert(PermissionStatus status) => status switch
    {
        PermissionStatus.Denied => PermissionResult.Denied,
        PermissionStatus.Disabled => PermissionResult.Disabled,
        PermissionStatus.Granted => PermissionResult.Granted,
        PermissionStatus.Restricted => PermissionResult.Restricted,
        PermissionStatus.Limited => PermissionResult.Limited,
        _ => PermissionResult.Unknown
    };
}
