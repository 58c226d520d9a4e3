namespace WelmeBex.AppCore.Services;

/// <summary>
/// A type that describes the status of a permission request.
/// </summary>
public class PermissionDetails
{
    /// <summary>
    /// The result of the permission request.
    /// </summary>
    public required PermissionResult Status { get; init; }

    /// <summary>
    /// A value indicating whether the permission has been granted.
    /// </summary>
    public bool IsGranted => Status == PermissionResult.Granted;

    /// <summary>
    /// The permissions that were requested.
    /// </summary>
    public string[]? Permissions { get; init; }
}
