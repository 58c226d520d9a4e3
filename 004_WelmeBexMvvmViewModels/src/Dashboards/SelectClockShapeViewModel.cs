using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Primitives;
using WelmeBex.Dashboards;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.Mvvm.Common;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.Mvvm.Services;
using WelmeBex.Mvvm.Services.PageNavigation;
using WelmeBex.Resources;
using WelmeBex.Utilities.Actions;
using System.Runtime.CompilerServices;
using WelmeBex.Utilities.Messaging;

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

        #region Properties

        /// <summary>
        /// Gets the selected clock-gauge shape.
        /// </summary>
        private ClockGaugeShape SelectedClockGaugeShape { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Gets or sets a square clock-gauge.
        /// </summary>
        public IClockGaugeView SquareClockGauge { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Gets or sets a round clock-gauge.
        /// </summary>
        public IClockGaugeView RoundClockGauge { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Gets whether the square shape is selected.
        /// </summary>
        public bool IsSquareShapeSelected { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        /// <summary>
        /// Gets whether the round shape is selected.
        /// </summary>
        public bool IsRoundShapeSelected { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
        #endregion

        /// <summary>
        /// Command for the square preview; marks the square shape as the chosen shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [RelayCommand]
        private void SelectSquareShape()
        {
        }

        /// <summary>
        /// Command for the round preview; marks the round shape as the chosen shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [RelayCommand]
        private void SelectRoundShape()
        {
        }
    }
}
