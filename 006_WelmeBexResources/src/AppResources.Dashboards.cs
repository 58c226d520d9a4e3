namespace WelmeBex.Resources;

/// <summary>
/// The app's texts; these name the parts of a gauge in a dashboard file.
/// </summary>
public static partial class AppResources
{
    public static string DashboardLoggableItem => "loggableitem";

    public static string DashboardLocation => "location";

    public static string DashboardItemType => "dashboarditemtype";

    public static string DashboardViewData => "viewdata";

    public static string UnknownDashboardItemTypeError => "Unknown dashboard item type";
}
