/*
 * Tells whether a reload covered the whole CarScreen configuration or only the enhanced PIDs.
 */
namespace WelmeBex.AppCore.Services;

public enum CarScreenConfigurationReloadedReason
{
    FullConfigurationReload,
    EnhancedPIDsReload
}
