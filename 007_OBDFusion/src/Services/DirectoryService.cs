/*
 * Adds nothing to BaseDirectoryService; it is the type the container builds for IDirectoryService.
 */
using Microsoft.Maui.ApplicationModel;
using WelmeBex.Utilities.Settings;


namespace OBDFusion.Services;

public sealed class DirectoryService : BaseDirectoryService
{
}
