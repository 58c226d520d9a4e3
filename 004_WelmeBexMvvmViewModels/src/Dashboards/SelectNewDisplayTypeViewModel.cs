using CommunityToolkit.Mvvm.Input;
using WelmeBex.Dashboards;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.Mvvm.Common;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.Resources;
using WelmeBex.Utilities.Actions;
using WelmeBex.Utilities.Messaging;
using WelmeBex.Utilities.Settings.Dashboards;
using System.Runtime.CompilerServices;

namespace WelmeBex.Mvvm.ViewModels.Dashboards
{
    /// <summary>
    /// The ViewModel for the Select-gauge-type screen.
    /// </summary>
    public partial class SelectNewDisplayTypeViewModel : AddNewDisplayViewModel
    {
        /// <summary>
        /// Responder handed to push-button gauges so that taps on a preview can be handled.
        /// </summary>
        private readonly IUserInitiatedActionHandler pushButtonGaugeResponder;
        /// <summary>
        /// Dashboard preferences are read while the list of gauge types is built.
        /// </summary>
        private readonly IDashboardPreferences dashPreferences;
        /// <summary>
        /// The gauge-type options listed for the page; the list can be replaced through the setter.
        /// </summary>
        private List<GaugeTypeOption> paramsGaugeTypes;

        /// <summary>
        /// Gets the gauge types to select from.
        /// </summary>
        public List<GaugeTypeOption> GaugeTypes { [MethodImpl(MethodImplOptions.NoInlining)]set { } }

        /// <summary>
        /// Gets the selected dashboard item type.
        /// </summary>
        public DashboardItemType SelectedDashboardItemType { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        /// <summary>
        /// Builds the type options for the given page, so the choice offered can depend on the page
        /// the new display is added to.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateGaugeTypes(SingleDashboardPage dashboardPage)
        {
        }

        /// <summary>
        /// Invoked when the user taps a type row; the row passed in carries the dashboard item type
        /// that was chosen.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [RelayCommand]
        private void RowSelected(GaugeTypeOption row)
        {
        }
    }

    /// <summary>
    /// Represents a gauge-type option to display in the Add-New-Gauge-Page table.
    /// </summary>
    public class GaugeTypeOption : ObservableViewModel
    {
        #region Fields

        /// <summary>
        /// Backing values for the init-only properties of a type row; they do not change after the
        /// row is created.
        /// </summary>
        private readonly string name;
        private readonly string description;
        private readonly DashboardItemType dashboardItemType;
        private readonly IGaugeView gaugeView;
        /// <summary>
        /// The only mutable state of a type row; it drives the selection highlight.
        /// </summary>
        private bool isSelected;
        #endregion

        /// <summary>
        /// Gets the name.
        /// </summary>
        public string Name { [MethodImpl(MethodImplOptions.NoInlining)]init { } }

        /// <summary>
        /// Gets the description.
        /// </summary>
        public string Description { [MethodImpl(MethodImplOptions.NoInlining)]init { } }

        /// <summary>
        /// Gets the specific dashboard-item type.
        /// </summary>
        public DashboardItemType DashboardItemType { [MethodImpl(MethodImplOptions.NoInlining)]init { } }

        /// <summary>
        /// Gets the gauge view.
        /// </summary>
        public IGaugeView GaugeView { [MethodImpl(MethodImplOptions.NoInlining)]init { } }

        /// <summary>
        /// Gets or sets whether the row is selected.
        /// </summary>
        public bool IsSelected { [MethodImpl(MethodImplOptions.NoInlining)]set { } }
    }
}
