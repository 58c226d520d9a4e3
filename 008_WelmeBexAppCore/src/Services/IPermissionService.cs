using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace WelmeBex.AppCore.Services;

/// <summary>
/// PermissionResult
/// </summary>
public enum PermissionResult
{
    /// <summary>
    /// The unknown
    /// </summary>
    Unknown,

    /// <summary>
    /// The denied
    /// </summary>
    Denied,

    /// <summary>
    /// The disabled
    /// </summary>
    Disabled,

    /// <summary>
    /// The granted
    /// </summary>
    Granted,

    /// <summary>
    /// The restricted
    /// </summary>
    Restricted,

    /// <summary>
    /// The limited
    /// </summary>
    Limited,
}

/// <summary>
/// IPermissionService
/// </summary>
/// <summary>
/// A permission asked for by name.
/// </summary>
public enum Permission
{
    Notifications,
}

public interface IPermissionService
{
    /// <summary>
    /// Asks for the permission, if it isn't granted yet.
    /// </summary>
    Task<PermissionResult> RequestAccess(Permission permission);

    /// <summary>
    /// Opens the app's page of the system settings, where the user can grant what was denied.
    /// </summary>
    Task OpenAppSettings();

    /// <summary>
    /// Checks the and request location permission.
    /// </summary>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    Task<PermissionResult> CheckAndRequestLocationPermission();

    /// <summary>
    /// Gets the location permission details.
    /// </summary>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    Task<PermissionDetails> GetLocationPermissionDetails();

    /// <summary>
    /// Checks the and request external storage permission.
    /// </summary>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    Task<PermissionResult> CheckAndRequestExternalStoragePermission();

    /// <summary>
    /// Checks the and request bluetooth permission.
    /// </summary>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    Task<PermissionResult> CheckAndRequestBluetoothPermission();

    /// <summary>
    /// Gets the bluetooth permission details.
    /// </summary>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    Task<PermissionDetails> GetBluetoothPermissionDetails();
}
