using WelmeBex.AppCore.Services;

namespace OBDFusion.Services;

/// <summary>
/// Relies entirely on the base Dropbox provider.
/// </summary>
public class MauiDropboxSyncProvider : DropboxSyncProvider
{
}
