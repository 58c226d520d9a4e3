/*
 * Combines several single dashboard pages into one layout. Pages added with
 * ReplicateGaugeCellsAndAddDashboard are drawn as the columns of one row and receive the layout
 * and edit calls. Pages added with AddGaugeComponents are never inflated or drawn, but their PIDs
 * are still read and they get every PID response. Most layout members pass the call to each
 * replicated page in the order the pages were added; adding a view is the exception and goes only
 * to Dashboard. Pages must be added before Inflate, because Inflate only reaches the pages already
 * in the list.
 */
using WelmeBex.Dashboards.Gauges;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Parameters.Responses;

namespace WelmeBex.Dashboards
{
    /// <summary>
    /// The combined page: the gauges of the pages after the first that show only CAN bus gauges,
    /// replicated side by side, a column each in one row. The other pages add their gauges'
    /// components: the PIDs they read are read with the combined page's.
    /// </summary>
    public class DashboardPage : IDashboardPageLayout
    {
        /// <summary>
        /// Pages that get a column and every layout call; the order they were added in is the
        /// column order and the order of GaugeViews.
        /// </summary>
        private readonly List<SingleDashboardPage> replicatedPages = [];
        /// <summary>
        /// Pages that only take part in PID reading: they are never inflated, deflated or laid out.
        /// </summary>
        private readonly List<SingleDashboardPage> componentPages = [];

        /// <summary>
        /// The pages whose gauges the combined page shows.
        /// </summary>
        public IReadOnlyList<SingleDashboardPage> ReplicatedPages => replicatedPages;

        /// <summary>
        /// The first page shown; new displays go to it.
        /// </summary>
        public SingleDashboardPage Dashboard => replicatedPages.FirstOrDefault() ?? componentPages.FirstOrDefault();

        /// <summary>
        /// With two replicated pages this gives one row and two columns; with none, an empty grid
        /// of zero rows.
        /// </summary>
        public int Rows => replicatedPages.Count > 0 ? 1 : 0;

        public int Columns => replicatedPages.Count;

        public IGaugeView[] GaugeViews => replicatedPages.SelectMany(page => page.GaugeViews).ToArray();

        /// <summary>
        /// Distinct drops a PID that more than one page reads, so it is requested only once.
        /// </summary>
        public PID[] RequiredPIDs => replicatedPages.Concat(componentPages).SelectMany(page => page.RequiredPIDs).Distinct().ToArray();

        public PID[] AllOtherUnusedPIDs => [];

        /// <summary>
        /// The count check is needed because All is true on an empty list; without it, a combined
        /// page with no replicated pages would count as showing only CAN bus gauges.
        /// </summary>
        public bool HasOnlyCanBusGauges => replicatedPages.Count > 0 && replicatedPages.All(page => page.HasOnlyCanBusGauges);

        /// <summary>
        /// Null when no page of either kind has been added.
        /// </summary>
        public bool? IsScreenOn => Dashboard?.IsScreenOn;

        public string EmptyText { get; set; } = string.Empty;

        public void ReplicateGaugeCellsAndAddDashboard(SingleDashboardPage page)
        {
            // The flag is set before the page joins the list, and Deflate clears it again before
            // deflating the page.
            page.IsReplicationMode = true;
            replicatedPages.Add(page);
        }

        public void AddGaugeComponents(SingleDashboardPage page) => componentPages.Add(page);

        public void Inflate(string adapterAddress, bool isSimulationModeEnabled)
        {
            foreach (SingleDashboardPage page in replicatedPages)
            {
                page.Inflate(adapterAddress, isSimulationModeEnabled);
            }
        }

        public void SetPIDResponse(PIDResponse pidResponse)
        {
            // Component pages get each response too, so their gauges' components stay current even
            // though those pages are not drawn.
            foreach (SingleDashboardPage page in replicatedPages.Concat(componentPages))
            {
                page.SetPIDResponse(pidResponse);
            }
        }

        public void Deflate()
        {
            foreach (SingleDashboardPage page in replicatedPages)
            {
                page.IsReplicationMode = false;
                page.Deflate();
            }
        }

        public void InvalidateLayout() => replicatedPages.ForEach(page => page.InvalidateLayout());

        /// <summary>
        /// Only the first page gets a new view, whereas removing, clearing and reordering views
        /// reach every replicated page.
        /// </summary>
        public void AddView(IGaugeView gauge) => ((IDashboardLayout)Dashboard).AddView(gauge);

        public void RemoveView(IGaugeView gauge) => replicatedPages.ForEach(page => ((IDashboardLayout)page).RemoveView(gauge));

        public void Clear() => replicatedPages.ForEach(page => ((IDashboardLayout)page).Clear());

        public void BringViewToFront(IGaugeView view) => replicatedPages.ForEach(page => ((IDashboardLayout)page).BringViewToFront(view));

        public void SendViewToBack(IGaugeView view) => replicatedPages.ForEach(page => ((IDashboardLayout)page).SendViewToBack(view));

        public void NotifyChildInEditModeChanged(bool isInEditMode) => replicatedPages.ForEach(page => ((IDashboardLayout)page).NotifyChildInEditModeChanged(isInEditMode));

        public void SetHudMode(bool hudModeEnabled) => replicatedPages.ForEach(page => ((IDashboardLayout)page).SetHudMode(hudModeEnabled));

        public void ShowLoadingErrorMessage() => EmptyText = "A dashboard could not be loaded.";

        public void ShowBackupLoadedMessage() => EmptyText = "A dashboard was loaded from its backup.";
    }
}
