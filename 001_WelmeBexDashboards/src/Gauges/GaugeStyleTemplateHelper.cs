namespace WelmeBex.Dashboards.Gauges;

using WelmeBex.Core;
using WelmeBex.Resources.Dashboards;
using WelmeBex.Utilities.Services;

/// <summary>
/// Helper methods for using gauge templates
/// </summary>
public static class GaugeStyleTemplateHelper
{
    /// <summary>
    /// Deletes the template with the provided name.
    /// </summary>
    /// <param name="dashboardItemType">The type of dashboard item</param>
    /// <param name="directoryService">The directory service</param>
    /// <param name="templateName">The name of the template</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DeleteTemplate(
        DashboardItemType dashboardItemType,
        IDirectoryService directoryService,
        string templateName)
    {
        // Each case passes the template name on unchanged; the file path is built from the
        // directory for that item type, the name, and the template extension.
        switch (dashboardItemType)
        {
            case DashboardItemType.RadialGauge:
                DeleteRadialTemplate(directoryService, templateName);
                break;
            case DashboardItemType.DigitalGauge:
                DeleteDigitalTemplate(directoryService, templateName);
                break;
            case DashboardItemType.ArcGauge:
                DeleteArcTemplate(directoryService, templateName);
                break;
            case DashboardItemType.CompassGauge:
                DeleteCompassTemplate(directoryService, templateName);
                break;
            case DashboardItemType.GraphGauge:
                DeleteGraphTemplate(directoryService, templateName);
                break;
            case DashboardItemType.PushButton:
                DeletePushButtonTemplate(directoryService, templateName);
                break;
            case DashboardItemType.MapGauge:
                DeleteMapTemplate(directoryService, templateName);
                break;
            case DashboardItemType.Clock:
                DeleteClockTemplate(directoryService, templateName);
                break;
            default:
                // Any DashboardItemType added later needs its own case here, or deleting its
                // templates throws.
                throw new NotSupportedException($"Unknown gauge type: {dashboardItemType}");
        }
    }

    /// <summary>
    /// Saves the specified radial style to the templates directory.
    /// </summary>
    /// <param name="directoryService">The directory service</param>
    /// <param name="name">The template name</param>
    /// <param name="style">The style to save</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SaveRadialTemplate(IDirectoryService directoryService,string name, GaugeRadialStyle style)
    {
        // Each item type has its own template directory, so the same name can be used for
        // templates of different gauge types without collision.
        var directory = directoryService.GetDashboardTemplateDirectoryForDashboardItemType(DashboardItemType.RadialGauge);
        // The name is joined to the path as given, so it must already be a valid file name; an
        // existing template with that name is overwritten.
        var filename = Path.Combine(directory, name + FilesInfo.GaugeTemplateFileExtension);
        // Save writes the XML straight into the target file, so a failure partway through can
        // leave a truncated template behind.
        style.Save(filename);
    }

    /// <summary>
    /// Deletes the radial template with the provided name.
    /// </summary>
    /// <param name="directoryService">The directory service</param>
    /// <param name="name">The name of the template</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DeleteRadialTemplate(IDirectoryService directoryService, string name)
    {
        var directory = directoryService.GetDashboardTemplateDirectoryForDashboardItemType(DashboardItemType.RadialGauge);
        var filename = Path.Combine(directory, name + FilesInfo.GaugeTemplateFileExtension);
        // The path is built the same way as in SaveRadialTemplate, so a template is deleted only
        // when the same directory, name and extension are given.
        FileSystem.DeleteFile(filename);
    }

    /// <summary>
    /// Saves the digital style to the templates directory.
    /// </summary>
    /// <param name="directoryService">The directory service</param>
    /// <param name="name">The template name</param>
    /// <param name="style">The style to save</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SaveDigitalTemplate(IDirectoryService directoryService,string name, GaugeDigitalStyle style)
    {
        // Digital templates go into the DigitalGauge directory and are kept apart from the other
        // gauge types.
        var directory = directoryService.GetDashboardTemplateDirectoryForDashboardItemType(DashboardItemType.DigitalGauge);
        var filename = Path.Combine(directory, name + FilesInfo.GaugeTemplateFileExtension);
        style.Save(filename);
    }

    /// <summary>
    /// Deletes the digital template with the provided name.
    /// </summary>
    /// <param name="directoryService">The directory service</param>
    /// <param name="name">The name of the template</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DeleteDigitalTemplate(IDirectoryService directoryService, string name)
    {
        var directory = directoryService.GetDashboardTemplateDirectoryForDashboardItemType(DashboardItemType.DigitalGauge);
        var filename = Path.Combine(directory, name + FilesInfo.GaugeTemplateFileExtension);
        // The path must match the one SaveDigitalTemplate builds for the same name.
        FileSystem.DeleteFile(filename);
    }

    /// <summary>
    /// Saves the arc style to the templates directory.
    /// </summary>
    /// <param name="directoryService">The directory service</param>
    /// <param name="name">The template name</param>
    /// <param name="style">The style to save</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SaveArcTemplate(IDirectoryService directoryService,string name, GaugeArcStyle style)
    {
        // Arc templates go into the ArcGauge directory.
        var directory = directoryService.GetDashboardTemplateDirectoryForDashboardItemType(DashboardItemType.ArcGauge);
        var filename = Path.Combine(directory, name + FilesInfo.GaugeTemplateFileExtension);
        style.Save(filename);
    }

    /// <summary>
    /// Deletes the arc template with the provided name.
    /// </summary>
    /// <param name="directoryService">The directory service</param>
    /// <param name="name">The name of the template</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DeleteArcTemplate(IDirectoryService directoryService, string name)
    {
        var directory = directoryService.GetDashboardTemplateDirectoryForDashboardItemType(DashboardItemType.ArcGauge);
        var filename = Path.Combine(directory, name + FilesInfo.GaugeTemplateFileExtension);
        // The path must match the one SaveArcTemplate builds for the same name.
        FileSystem.DeleteFile(filename);
    }

    /// <summary>
    /// Saves the compass style to the templates directory.
    /// </summary>
    /// <param name="directoryService">The directory service</param>
    /// <param name="name">The template name</param>
    /// <param name="style">The style to save</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SaveCompassTemplate(IDirectoryService directoryService, string name, GaugeRadialStyle style)
    {
        // This takes a GaugeRadialStyle but stores it in the CompassGauge directory, so compass
        // templates use the radial style type.
        var directory = directoryService.GetDashboardTemplateDirectoryForDashboardItemType(DashboardItemType.CompassGauge);
        var filename = Path.Combine(directory, name + FilesInfo.GaugeTemplateFileExtension);
        style.Save(filename);
    }

    /// <summary>
    /// Deletes the compass template with the provided name.
    /// </summary>
    /// <param name="directoryService">The directory service</param>
    /// <param name="name">The name of the template</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DeleteCompassTemplate(IDirectoryService directoryService, string name)
    {
        var directory = directoryService.GetDashboardTemplateDirectoryForDashboardItemType(DashboardItemType.CompassGauge);
        var filename = Path.Combine(directory, name + FilesInfo.GaugeTemplateFileExtension);
        // The path must match the one SaveCompassTemplate builds for the same name.
        FileSystem.DeleteFile(filename);
    }

    /// <summary>
    /// Saves the graph style to the templates directory.
    /// </summary>
    /// <param name="directoryService">The directory service</param>
    /// <param name="name">The template name</param>
    /// <param name="style">The style to save</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SaveGraphTemplate(IDirectoryService directoryService, string name, GaugeGraphStyle style)
    {
        // Graph templates go into the GraphGauge directory.
        var directory = directoryService.GetDashboardTemplateDirectoryForDashboardItemType(DashboardItemType.GraphGauge);
        var filename = Path.Combine(directory, name + FilesInfo.GaugeTemplateFileExtension);
        style.Save(filename);
    }

    /// <summary>
    /// Deletes the graph template with the provided name.
    /// </summary>
    /// <param name="directoryService">The directory service</param>
    /// <param name="name">The name of the template</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DeleteGraphTemplate(IDirectoryService directoryService, string name)
    {
        var directory = directoryService.GetDashboardTemplateDirectoryForDashboardItemType(DashboardItemType.GraphGauge);
        var filename = Path.Combine(directory, name + FilesInfo.GaugeTemplateFileExtension);
        // The path must match the one SaveGraphTemplate builds for the same name.
        FileSystem.DeleteFile(filename);
    }

    /// <summary>
    /// Saves the push button style to the templates directory.
    /// </summary>
    /// <param name="directoryService">The directory service</param>
    /// <param name="name">The template name</param>
    /// <param name="style">The style to save</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SavePushButtonTemplate(IDirectoryService directoryService, string name, GaugePushButtonStyle style)
    {
        // Push button templates go into the PushButton directory.
        var directory = directoryService.GetDashboardTemplateDirectoryForDashboardItemType(DashboardItemType.PushButton);
        var filename = Path.Combine(directory, name + FilesInfo.GaugeTemplateFileExtension);
        style.Save(filename);
    }

    /// <summary>
    /// Deletes the push button template with the provided name.
    /// </summary>
    /// <param name="directoryService">The directory service</param>
    /// <param name="name">The name of the template</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DeletePushButtonTemplate(IDirectoryService directoryService, string name)
    {
        var directory = directoryService.GetDashboardTemplateDirectoryForDashboardItemType(DashboardItemType.PushButton);
        var filename = Path.Combine(directory, name + FilesInfo.GaugeTemplateFileExtension);
        // The path must match the one SavePushButtonTemplate builds for the same name.
        FileSystem.DeleteFile(filename);
    }

    /// <summary>
    /// Saves the map style to the templates directory.
    /// </summary>
    /// <param name="directoryService">The directory service</param>
    /// <param name="name">The template name</param>
    /// <param name="style">The style to save</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SaveMapTemplate(IDirectoryService directoryService, string name, GaugeMapStyle style)
    {
        // Map templates go into the MapGauge directory.
        var directory = directoryService.GetDashboardTemplateDirectoryForDashboardItemType(DashboardItemType.MapGauge);
        var filename = Path.Combine(directory, name + FilesInfo.GaugeTemplateFileExtension);
        style.Save(filename);
    }

    /// <summary>
    /// Deletes the map template with the provided name.
    /// </summary>
    /// <param name="directoryService">The directory service</param>
    /// <param name="name">The name of the template</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DeleteMapTemplate(IDirectoryService directoryService, string name)
    {
        var directory = directoryService.GetDashboardTemplateDirectoryForDashboardItemType(DashboardItemType.MapGauge);
        var filename = Path.Combine(directory, name + FilesInfo.GaugeTemplateFileExtension);
        // The path must match the one SaveMapTemplate builds for the same name.
        FileSystem.DeleteFile(filename);
    }

    /// <summary>
    /// Saves the clock style to the templates directory.
    /// </summary>
    /// <param name="directoryService">The directory service</param>
    /// <param name="name">The template name</param>
    /// <param name="style">The style to save</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SaveClockTemplate(
        IDirectoryService directoryService,
        string name,
        GaugeClockStyle style)
    {
        // Clock templates go into the Clock directory.
        var directory = directoryService.GetDashboardTemplateDirectoryForDashboardItemType(DashboardItemType.Clock);
        var filename = Path.Combine(directory, name + FilesInfo.GaugeTemplateFileExtension);
        style.Save(filename);
    }

    /// <summary>
    /// Deletes the clock template with the provided name.
    /// </summary>
    /// <param name="directoryService">The directory service</param>
    /// <param name="name">The name of the template</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DeleteClockTemplate(IDirectoryService directoryService, string name)
    {
        var directory = directoryService.GetDashboardTemplateDirectoryForDashboardItemType(DashboardItemType.Clock);
        var filename = Path.Combine(directory, name + FilesInfo.GaugeTemplateFileExtension);
        // The path must match the one SaveClockTemplate builds for the same name.
        FileSystem.DeleteFile(filename);
    }
}
