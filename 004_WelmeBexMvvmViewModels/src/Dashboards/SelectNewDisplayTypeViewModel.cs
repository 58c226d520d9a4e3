using CommunityToolkit.Mvvm.Input;
using WelmeBex.Dashboards;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.AppCore.Services;
using WelmeBex.Utilities;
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
        private readonly IPushButtonGaugeResponder pushButtonGaugeResponder;
        /// <summary>
        /// Dashboard preferences are read while the list of gauge types is built.
        /// </summary>
        private readonly IDashboardPreferences dashPreferences;
        /// <summary>
        /// The gauge-type options listed for the page; the list can be replaced through the setter.
        /// </summary>
        private List<GaugeTypeOption> paramsGaugeTypes;

        private DashboardItemType selectedDashboardItemType = DashboardItemType.RadialGauge;

        public SelectNewDisplayTypeViewModel(AddNewDisplayState addNewDisplayState, IDashboardPreferences dashPreferences,
            IPushButtonGaugeResponder pushButtonGaugeResponder, IMainThreadService mainThreadService, IErrorService errorService)
            : base(addNewDisplayState, mainThreadService, errorService)
        {
            this.dashPreferences = dashPreferences;
            this.pushButtonGaugeResponder = pushButtonGaugeResponder;
            paramsGaugeTypes = [];
            CreateGaugeTypes(addNewDisplayState.DashboardPage);
        }

        /// <summary>
        /// Gets the gauge types to select from.
        /// </summary>
        public List<GaugeTypeOption> GaugeTypes { get => paramsGaugeTypes; set => SetProperty(ref paramsGaugeTypes, value); }

        /// <summary>
        /// Gets the selected dashboard item type.
        /// </summary>
        public DashboardItemType SelectedDashboardItemType => selectedDashboardItemType;

        /// <summary>
        /// Builds the type options for the given page, so the choice offered can depend on the page
        /// the new display is added to: each kind with its name and a preview in its first built-in
        /// style. Map displays are not offered while the map item is out of the build.
        /// </summary>
        private void CreateGaugeTypes(SingleDashboardPage dashboardPage)
        {
            GaugeTypes = Enum.GetValues<DashboardItemType>().Where(type => type != DashboardItemType.Unknown && type != DashboardItemType.MapGauge).Select(type => new GaugeTypeOption
            {
                Name = type.ToString(),
                Description = string.Empty,
                DashboardItemType = type,
                GaugeView = SelectNewDisplayStyleViewModel.CreateDashboardItem(
                    new AddNewDisplayState { SuggestedLocation = AddNewDisplayState.SuggestedLocation, DashboardPage = dashboardPage, OnNewDisplayAdded = () => { }, DisplayType = type },
                    SelectNewDisplayStyleViewModel.BuiltInStyles(type)[0].Style, errorService).View,
                IsSelected = type == selectedDashboardItemType
            }).ToList();
        }

        /// <summary>
        /// Invoked when the user taps a type row; the row passed in carries the dashboard item type
        /// that was chosen.
        /// </summary>
        [RelayCommand]
        private void RowSelected(GaugeTypeOption row)
        {
            foreach (var option in paramsGaugeTypes)
            {
                option.IsSelected = option == row;
            }

            selectedDashboardItemType = row.DashboardItemType;
            OnPropertyChanged(nameof(SelectedDashboardItemType));
        }

        public override AddNewDisplayState Apply()
        {
            AddNewDisplayState.DisplayType = selectedDashboardItemType;
            return AddNewDisplayState;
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
        public string Name { get => name; init => name = value; }

        /// <summary>
        /// Gets the description.
        /// </summary>
        public string Description { get => description; init => description = value; }

        /// <summary>
        /// Gets the specific dashboard-item type.
        /// </summary>
        public DashboardItemType DashboardItemType { get => dashboardItemType; init => dashboardItemType = value; }

        /// <summary>
        /// Gets the gauge view.
        /// </summary>
        public IGaugeView GaugeView { get => gaugeView; init => gaugeView = value; }

        /// <summary>
        /// Gets or sets whether the row is selected.
        /// </summary>
        public bool IsSelected { get => isSelected; set => SetProperty(ref isSelected, value); }
    }
}
