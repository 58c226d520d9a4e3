/*
 * Links vehicles to dashboards. Each public initializer walks every vehicle that the vehicle
 * management returns and links it to whatever dashboard the given configuration function returns
 * for that vehicle. Vehicles for which the function returns null are skipped. All six initializers
 * pass their call to LinkConfiguredDashboardsAsync. The Get…Configuration extensions all return
 * null, so passing any of them as the configuration links nothing.
 */
using WelmeBex.Utilities.DashboardManagement.Repository;
using WelmeBex.Utilities.Settings.Dashboards;
using WelmeBex.Utilities.VehicleManagement;

namespace WelmeBex.Dashboards.Management;

/// <summary>
/// Links each vehicle with the dashboard that its profile's configuration names for a kind of
/// display; a profile that names none gets none.
/// </summary>
public static class DashboardInitializer
{
    public static Task InitializeDefaultDashboardAsync(IVehicleManagementBase vehicleManagement, IDashboardManager manager, Func<Vehicle, DashboardInformation> configuration) =>
        LinkConfiguredDashboardsAsync(vehicleManagement, manager, configuration);

    public static Task InitializeLinkUltraShiftDashboardAsync(IVehicleManagementBase vehicleManagement, IDashboardManager manager, Func<Vehicle, DashboardInformation> configuration) =>
        LinkConfiguredDashboardsAsync(vehicleManagement, manager, configuration);

    public static Task InitializeLinkUltraShiftIndicatorsDashboardAsync(IVehicleManagementBase vehicleManagement, IDashboardManager manager, Func<Vehicle, DashboardInformation> configuration) =>
        LinkConfiguredDashboardsAsync(vehicleManagement, manager, configuration);

    public static Task InitializeCarMetricsDashboardAsync(IVehicleManagementBase vehicleManagement, IDashboardManager manager, Func<Vehicle, DashboardInformation> configuration) =>
        LinkConfiguredDashboardsAsync(vehicleManagement, manager, configuration);

    public static Task InitializeDiagnosisDashboardAsync(IVehicleManagementBase vehicleManagement, IDashboardManager manager, IDashboardPreferences preferences, Func<Vehicle, DashboardInformation> configuration) =>
        LinkConfiguredDashboardsAsync(vehicleManagement, manager, configuration);

    public static Task InitializeShiftLightsDashboardAsync(IVehicleManagementBase vehicleManagement, IDashboardManager manager, Func<Vehicle, DashboardInformation> configuration) =>
        LinkConfiguredDashboardsAsync(vehicleManagement, manager, configuration);

    /// <summary>
    /// The profiles here hold no display configurations, so these name no dashboard.
    /// </summary>
    public static DashboardInformation GetErgotecEcoDisplayConfiguration(this Vehicle vehicle) => null;

    public static DashboardInformation GetLinkUltraShiftDisplayConfiguration(this Vehicle vehicle) => null;

    public static DashboardInformation GetCarMetricsConfiguration(this Vehicle vehicle) => null;

    public static DashboardInformation GetDiagnosisGraphicsConfiguration(this Vehicle vehicle) => null;

    public static DashboardInformation GetShiftLightsConfiguration(this Vehicle vehicle) => null;

    public static DashboardInformation GetLinkUltraShiftIndicatorsConfiguration(this Vehicle vehicle) => null;

    /// <summary>
    /// Runs synchronously and returns an already completed task, so an exception from the
    /// configuration function or the manager is thrown straight to the caller instead of being
    /// stored in the task.
    /// </summary>
    private static Task LinkConfiguredDashboardsAsync(IVehicleManagementBase vehicleManagement, IDashboardManager manager, Func<Vehicle, DashboardInformation> configuration)
    {
        foreach (Vehicle vehicle in vehicleManagement.GetVehicles())
        {
            // The pattern both tests for null and names the result, so the function is called
            // exactly once per vehicle.
            if (configuration(vehicle) is DashboardInformation dashboardInformation)
            {
                // One link per vehicle with a dashboard: with three vehicles of which one gets
                // null, the manager is called twice.
                manager.LinkDashboardWithVehicle(vehicle, dashboardInformation);
            }
        }

        return Task.CompletedTask;
    }
}
