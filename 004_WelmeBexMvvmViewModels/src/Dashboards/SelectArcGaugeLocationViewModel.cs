using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Primitives;
using WelmeBex.Dashboards;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.Mvvm.Core.Sequencer;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.AppCore.Services;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Settings;
using WelmeBex.WebServices;
using System.Runtime.CompilerServices;

namespace WelmeBex.Mvvm.ViewModels.Dashboards
{
    /// <summary>
    /// The ViewModel for the Select-Arc-Gauge-Location screen.
    /// </summary>
    public partial class SelectArcGaugeLocationViewModel : AddNewDisplayViewModel
    {
        #region Fields

        /// <summary>
        /// Preferences are held so that settings can be read while the location options are built.
        /// </summary>
        private readonly Preferences preferences;
        /// <summary>
        /// One option per arc location; the table binds to this list.
        /// </summary>
        private readonly List<ArcGaugeLocationOption> locationOptions = [];
        #endregion

        private ArcGaugeLocation selectedLocation;

        public SelectArcGaugeLocationViewModel(AddNewDisplayState addNewDisplayState, Preferences preferences, IMainThreadService mainThreadService, IErrorService errorService)
            : base(addNewDisplayState, mainThreadService, errorService)
        {
            this.preferences = preferences;
            selectedLocation = addNewDisplayState.ArcGaugeLocation;
            foreach (var location in Enum.GetValues<ArcGaugeLocation>())
            {
                var style = new GaugeArcStyle(ArcGaugeBuiltInStyle.ArcNeon);
                style.Frame.GaugeLocation = location;
                var preview = SelectNewDisplayStyleViewModel.CreateDashboardItem(
                        new AddNewDisplayState { SuggestedLocation = addNewDisplayState.SuggestedLocation, DashboardPage = addNewDisplayState.DashboardPage, OnNewDisplayAdded = () => { }, DisplayType = DashboardItemType.ArcGauge, ArcGaugeLocation = location },
                        style, errorService);
                TemplateGaugesForPreview.Add(preview);
                var option = new ArcGaugeLocationOption
                {
                    Name = location.ToString(),
                    Location = location,
                    GaugeView = (GaugeView)preview.View,
                    IsSelected = location == selectedLocation
                };
                // A row the page marks selected is the location chosen.
                option.PropertyChanged += (_, e) =>
                {
                    if (e.PropertyName == nameof(ArcGaugeLocationOption.IsSelected) && option.IsSelected)
                    {
                        RowSelected(option);
                    }
                };
                locationOptions.Add(option);
            }
        }

        /// <summary>
        /// Raised before the options are replaced.
        /// </summary>
        public event EventHandler? ArcGaugeLocationOptionsUpdating;

        /// <summary>
        /// The preview gauge of each option, in the options' order.
        /// </summary>
        public List<DashboardItem> TemplateGaugesForPreview { get; } = [];

        /// <summary>
        /// The previews start again from no value.
        /// </summary>
        public void RestoreDeviceSnapshot()
        {
            foreach (var preview in TemplateGaugesForPreview)
            {
                preview.View.ResetAllCurrentValues();
            }
        }

        /// <summary>
        /// Gets the selected location.
        /// </summary>
        public ArcGaugeLocation SelectedLocation => selectedLocation;

        /// <summary>
        /// Gets the list of location options.
        /// </summary>
        public List<ArcGaugeLocationOption> LocationOptions => locationOptions;


        /// <summary>
        /// Invoked when the user taps a row in the location table; the row passed in is the chosen
        /// option.
        /// </summary>
        [RelayCommand]
        private void RowSelected(ArcGaugeLocationOption row)
        {
            foreach (var option in locationOptions)
            {
                option.IsSelected = option == row;
            }

            selectedLocation = row.Location;
            OnPropertyChanged(nameof(SelectedLocation));
        }

        public override AddNewDisplayState Apply()
        {
            AddNewDisplayState.ArcGaugeLocation = selectedLocation;
            return AddNewDisplayState;
        }
    }

    /// <summary>
    /// Represents an arc-gauge location option to display in the Select-Arc-Gauge-Location-Page
    /// table.
    /// </summary>
    public class ArcGaugeLocationOption : ObservableViewModel
    {
        #region Fields

        /// <summary>
        /// Backing values for the init-only properties; they are fixed once the row is created.
        /// </summary>
        private readonly string name;
        private readonly ArcGaugeLocation location;
        private readonly GaugeView gaugeView;
        /// <summary>
        /// The only mutable state of a row, so that the table can show which row is selected.
        /// </summary>
        private bool isSelected;
        #endregion

        /// <summary>
        /// Gets the name.
        /// </summary>
        public string Name { get => name; init => name = value; }

        /// <summary>
        /// Gets the arc-gauge location.
        /// </summary>
        public ArcGaugeLocation Location { get => location; init => location = value; }

        /// <summary>
        /// Gets the gauge view.
        /// </summary>
        public GaugeView GaugeView { get => gaugeView; init => gaugeView = value; }

        /// <summary>
        /// Gets or sets whether the row is selected.
        /// </summary>
        public bool IsSelected { get => isSelected; set => SetProperty(ref isSelected, value); }

        public SequencerBindableObject SequencerBindableObjectBackingValue { get; set; } = new();
    }
}
