using WelmeBex.Dashboards;

namespace WelmeBex.Utilities.Services;

/// <summary>
/// The gauge template folders under the app's template folder.
/// </summary>
public static class DashboardTemplateDirectories
{
    /// <summary>
    /// The folder of the templates for that kind of dashboard item, created when missing.
    /// </summary>
    public static string GetDashboardTemplateDirectoryForDashboardItemType(this IDirectoryService directoryService, DashboardItemType dashboardItemType) =>
        Directory.CreateDirectory(Path.Combine(directoryService.DashboardTemplateDirectory, dashboardItemType.ToString())).FullName;
}
