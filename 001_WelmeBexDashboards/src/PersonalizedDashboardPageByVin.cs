using System.Windows.Input;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Parameters.Responses;

namespace WelmeBex.Dashboards
{
    /// <summary>
    /// The pages a dashboard screen shows.
    /// </summary>
    public interface IDashboardPageHost
    {
        IReadOnlyList<IDashboardPageLayout> DashboardLayouts { get; }
    }

    /// <summary>
    /// The page that the account personalizes for the VIN of the vehicle connected: the combined
    /// page's gauges, with the screen's menu and its dashboard management. The account is a sign-in
    /// service that is not rebuilt here: with no account signed in nothing is personalized, so the
    /// page says so and shows the combined page as it is.
    /// </summary>
    public class PersonalizedDashboardPageByVin(ICommand showMenuCommand, ICommand manageDashboardsCommand) : IDashboardPageLayout
    {
        public ICommand ShowMenuCommand { get; } = showMenuCommand;

        public ICommand ManageDashboardsCommand { get; } = manageDashboardsCommand;

        /// <summary>
        /// The screen that shows the page, among whose pages is the combined one.
        /// </summary>
        public IDashboardPageHost HostViewModel { get; init; }

        /// <summary>
        /// The combined page that this one personalizes.
        /// </summary>
        public DashboardPage CombinedPage => HostViewModel?.DashboardLayouts.OfType<DashboardPage>().FirstOrDefault();

        public SingleDashboardPage Dashboard => CombinedPage?.Dashboard;

        public string EmptyText { get; set; } = string.Empty;

        public PID[] RequiredPIDs => CombinedPage?.RequiredPIDs ?? [];

        public bool HasOnlyCanBusGauges => CombinedPage?.HasOnlyCanBusGauges ?? false;

        public IGaugeView[] GaugeViews => CombinedPage?.GaugeViews ?? [];

        public void SetPIDResponse(PIDResponse pidResponse) => CombinedPage?.SetPIDResponse(pidResponse);

        /// <summary>
        /// Asks the account for the page kept for the VIN read through the adapter (the simulated
        /// vehicle's in simulation); with no account signed in there is none.
        /// </summary>
        public void Inflate(string adapterAddress, bool isSimulationModeEnabled)
        {
            EmptyText = "No dashboard is kept for this vehicle's VIN: no account is signed in.";
            CombinedPage?.Inflate(adapterAddress, isSimulationModeEnabled);
        }

        public void Deflate() => EmptyText = string.Empty;

        public void InvalidateLayout() => CombinedPage?.InvalidateLayout();

        public void AddView(IGaugeView gauge) => CombinedPage?.AddView(gauge);

        public void RemoveView(IGaugeView gauge) => CombinedPage?.RemoveView(gauge);

        public void Clear() => CombinedPage?.Clear();

        public void BringViewToFront(IGaugeView view) => CombinedPage?.BringViewToFront(view);

        public void SendViewToBack(IGaugeView view) => CombinedPage?.SendViewToBack(view);

        public void NotifyChildInEditModeChanged(bool isInEditMode) => CombinedPage?.NotifyChildInEditModeChanged(isInEditMode);

        public void SetHudMode(bool hudModeEnabled) => CombinedPage?.SetHudMode(hudModeEnabled);

        public void ShowLoadingErrorMessage() => CombinedPage?.ShowLoadingErrorMessage();

        public void ShowBackupLoadedMessage() => CombinedPage?.ShowBackupLoadedMessage();
    }
}
