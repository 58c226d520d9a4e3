using Microsoft.Maui.ApplicationModel;
using CommunityToolkit.Maui.Extensions;
using WelmeBex.Maui.Crashing;
using WelmeBex.Utilities.Settings;


namespace OBDFusion.Services;

/// <summary>
/// Adds nothing; all behaviour comes from BaseDirectoryService.
/// </summary>
public sealed class DirectoryService : BaseDirectoryService
{
}
