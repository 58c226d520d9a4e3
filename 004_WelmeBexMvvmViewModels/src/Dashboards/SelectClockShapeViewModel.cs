using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Primitives;
using WelmeBex.Dashboards;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.Mvvm.Core.Sequencer;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.AppCore.Services;
using WelmeBex.Utilities;
using System.Runtime.CompilerServices;

namespace WelmeBex.Mvvm.ViewModels.Dashboards
{
    /// <summary>
    /// The ViewModel for the Select-clock-shape screen.
    /// </summary>
    public partial class SelectClockShapeViewModel : AddNewDisplayViewModel
    {
        #region Fields

        /// <summary>
        /// Two preview gauges, one per shape, so the user can compare both shapes before choosing.
        /// </summary>
        private readonly IClockGaugeView squareClockView;
        private readonly IClockGaugeView roundClockView;
        /// <summary>
        /// Two flags back the two bound selection properties, one for each shape shown on screen.
        /// </summary>
        private bool isSquareShapeSelected;
        private bool isRoundShapeSelected;
        #endregion

        public SelectClockShapeViewModel(AddNewDisplayState addNewDisplayState, IMainThreadService mainThreadService, IErrorService errorService)
            : base(addNewDisplayState, mainThreadService, errorService)
        {
            squareClockView = ClockView(ClockGaugeShape.Square);
            roundClockView = ClockView(ClockGaugeShape.Round);
            isSquareShapeSelected = addNewDisplayState.ClockGaugeShape == ClockGaugeShape.Square;
            isRoundShapeSelected = !isSquareShapeSelected;
            AvailableArcGaugeShapeOptions = [new ArcGaugeShapeOption(ClockGaugeShape.Square, SelectSquareShape), new ArcGaugeShapeOption(ClockGaugeShape.Round, SelectRoundShape)];
        }

        /// <summary>
        /// Raised before the options are replaced.
        /// </summary>
        public event EventHandler? ArcGaugeShapeOptionsUpdating;

        /// <summary>
        /// The shapes to choose from, as rows.
        /// </summary>
        public List<ArcGaugeShapeOption> AvailableArcGaugeShapeOptions { get; }

        /// <summary>
        /// The row of the selected shape.
        /// </summary>
        public ArcGaugeShapeOption SelectedArcGaugeShapeOption => AvailableArcGaugeShapeOptions.Single(option => option.Shape == SelectedClockGaugeShape);

        private IClockGaugeView ClockView(ClockGaugeShape shape) => (IClockGaugeView)SelectNewDisplayStyleViewModel.CreateDashboardItem(
            new AddNewDisplayState { SuggestedLocation = AddNewDisplayState.SuggestedLocation, DashboardPage = AddNewDisplayState.DashboardPage, OnNewDisplayAdded = () => { }, DisplayType = DashboardItemType.Clock, ClockGaugeShape = shape },
            new GaugeClockStyle(ClockGaugeBuiltInStyle.Dark), errorService).View;

        #region Properties

        /// <summary>
        /// Gets the selected clock-gauge shape.
        /// </summary>
        private ClockGaugeShape SelectedClockGaugeShape => isSquareShapeSelected ? ClockGaugeShape.Square : ClockGaugeShape.Round;

        /// <summary>
        /// Gets or sets a square clock-gauge.
        /// </summary>
        public IClockGaugeView SquareClockGauge => squareClockView;

        /// <summary>
        /// Gets or sets a round clock-gauge.
        /// </summary>
        public IClockGaugeView RoundClockGauge => roundClockView;

        /// <summary>
        /// Gets whether the square shape is selected.
        /// </summary>
        public bool IsSquareShapeSelected { get => isSquareShapeSelected; set => SetProperty(ref isSquareShapeSelected, value); }

        /// <summary>
        /// Gets whether the round shape is selected.
        /// </summary>
        public bool IsRoundShapeSelected { get => isRoundShapeSelected; set => SetProperty(ref isRoundShapeSelected, value); }
        #endregion

        /// <summary>
        /// Command for the square preview; marks the square shape as the chosen shape.
        /// </summary>
        [RelayCommand]
        private void SelectSquareShape()
        {
            IsSquareShapeSelected = true;
            IsRoundShapeSelected = false;
        }

        /// <summary>
        /// Command for the round preview; marks the round shape as the chosen shape.
        /// </summary>
        [RelayCommand]
        private void SelectRoundShape()
        {
            IsSquareShapeSelected = false;
            IsRoundShapeSelected = true;
        }

        public override AddNewDisplayState Apply()
        {
            AddNewDisplayState.ClockGaugeShape = SelectedClockGaugeShape;
            return AddNewDisplayState;
        }
    }

    /// <summary>
    /// A clock shape to choose, as a row; the row marked selected chooses its shape.
    /// </summary>
    public class ArcGaugeShapeOption : ObservableViewModel
    {
        private readonly Action select;
        private bool isSelected;

        public ArcGaugeShapeOption(ClockGaugeShape shape, Action select)
        {
            Shape = shape;
            this.select = select;
        }

        public ClockGaugeShape Shape { get; }

        public string Name => Shape.ToString();

        public bool IsSelected
        {
            get => isSelected;
            set
            {
                SetProperty(ref isSelected, value);
                if (value)
                {
                    select();
                }
            }
        }

        public SequencerBindableObject SequencerBindableObjectBackingValue { get; set; } = new();
    }
}
