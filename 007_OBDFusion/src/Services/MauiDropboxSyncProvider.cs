/*
 * Dropbox sync provider for the MAUI app; it adds nothing to DropboxSyncProvider.
 */
using WelmeBex.AppCore.Sync;

namespace OBDFusion.Services;

public class MauiDropboxSyncProvider : DropboxSyncProvider
{
}
