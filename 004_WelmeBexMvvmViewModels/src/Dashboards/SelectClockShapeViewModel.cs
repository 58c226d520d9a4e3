using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Primitives;
using WelmeBex.Dashboards;
using WelmeBex.Dashboards.Gauges;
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
        }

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
}
