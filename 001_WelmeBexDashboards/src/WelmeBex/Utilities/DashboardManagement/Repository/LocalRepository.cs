namespace WelmeBex.Utilities.DashboardManagement.Repository;

/// <summary>
/// The dashboards kept in this device's dashboard database.
/// </summary>
public static class LocalRepository
{
    /// <summary>
    /// True for a dashboard made on this device; one from an account template is linked to it.
    /// </summary>
    public static bool IsDashboardLinkedToLocal(DashboardInformation dashboardInformation) => dashboardInformation.TemplateId == Guid.Empty;
}
