using WelmeBex.Dashboards.Gauges;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Parameters.Responses;

namespace WelmeBex.Dashboards;

/// <summary>
/// An interface that provides an interaction point between the ArcGauge and its ArcGaugePageLayout.
/// </summary>
public interface IDashboardPageLayout : IDashboardLayout
{
    /// <summary>
    /// Gets the dashboard page.
    /// </summary>
    /// <value>The dashboard page.</value>
    SingleDashboardPage Dashboard { get; }

    /// <summary>
    /// Lets go of the layout's views.
    /// </summary>
    void Deflate();

    /// <summary>
    /// Lets go of the layout for good, its views first.
    /// </summary>
    void Dispose() => Deflate();

    void ShowLoadingErrorMessage();

    void ShowBackupLoadedMessage();

    /// <summary>
    /// The dashboard's layout changed: lays the gauges out again.
    /// </summary>
    void InvokeLayoutChanged() => InvalidateLayout();

    /// <summary>
    /// Whether the screen is kept on while the layout is shown; null when the page doesn't say.
    /// </summary>
    bool? IsScreenOn => Dashboard.IsScreenOn;

    /// <summary>
    /// The PIDs the layout's gauges read.
    /// </summary>
    PID[] RequiredPIDs => Dashboard.RequiredPIDs;

    /// <summary>
    /// The PIDs that the layout's gauges no longer read.
    /// </summary>
    PID[] AllOtherUnusedPIDs => Dashboard.AllOtherUnusedPIDs;

    /// <summary>
    /// True when every gauge of the layout reads the vehicle's bus.
    /// </summary>
    bool HasOnlyCanBusGauges => Dashboard.HasOnlyCanBusGauges;

    /// <summary>
    /// The views of the layout's gauges, once inflated.
    /// </summary>
    IGaugeView[] GaugeViews => Dashboard.GaugeViews;

    /// <summary>
    /// True when the layout has no gauges.
    /// </summary>
    bool IsEmpty => Dashboard is null || Dashboard.DashboardItems.Count == 0;

    /// <summary>
    /// Shows the layout, for the adapter connected at the address (or the simulated one).
    /// </summary>
    void Inflate(string adapterAddress, bool isSimulationModeEnabled) => Dashboard.Inflate(adapterAddress, isSimulationModeEnabled);

    /// <summary>
    /// A value read goes to the layout's gauges.
    /// </summary>
    void SetPIDResponse(PIDResponse pidResponse) => Dashboard.SetPIDResponse(pidResponse);
}
