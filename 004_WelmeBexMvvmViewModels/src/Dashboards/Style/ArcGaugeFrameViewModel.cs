/*
 * Edits the frame part of an arc gauge style, adding a choice of where the arc sits to what the
 * base frame editor offers. The choice is shown as the names of ArcGaugeLocation and held as an
 * index. Changing it writes the location into the style object and reports the change through
 * OnStyleChanged.
 */
using WelmeBex.AppCore.Services;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.Resources;
using System.Runtime.CompilerServices;

namespace WelmeBex.Mvvm.ViewModels.Dashboards.Style
{
    /// <summary>
    /// The ViewModel for arc gauge styles /payloads.
    /// </summary>
    public class ArcGaugeFrameViewModel : GaugeValueFrameViewModel
    {
        #region Fields

        private readonly GaugeArcFrameStyle frameStyle;
        private readonly List<string> gaugeLocationOptions;
        private int locationSelectedIndex;
        #endregion

        public ArcGaugeFrameViewModel(GaugeArcFrameStyle frameStyle, IDialogService dialogService)
            : base(frameStyle, frameStyle, dialogService)
        {
            this.frameStyle = frameStyle;
            // Enum.GetNames lists names in order of their values. With values 0, 1, 2 and so on,
            // index i names the location whose value is i, which the cast in LocationSelectedIndex
            // relies on.
            gaugeLocationOptions = Enum.GetNames<ArcGaugeLocation>().ToList();
            locationSelectedIndex = (int)frameStyle.GaugeLocation;
        }

        /// <inheritdoc/>
        protected override double TitlePositionMinimumValue { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        /// <inheritdoc/>
        protected override double TitlePositionMaximumValue { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        /// <inheritdoc/>
        protected override double TitleHorizontalPositionMinimumValue { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        /// <inheritdoc/>
        protected override double TitleHorizontalPositionMaximumValue { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        /// <summary>
        /// Gets the location options.
        /// </summary>
        public List<string> LocationOptions => gaugeLocationOptions;

        /// <summary>
        /// Gets or sets the selected index for the gauge location.
        /// </summary>
        public int LocationSelectedIndex
        {
            get => locationSelectedIndex;
            set
            {
                // SetProperty returns false for the index already held, so choosing the same
                // location again neither writes the style nor raises a change.
                if (SetProperty(ref locationSelectedIndex, value))
                {
                    frameStyle.GaugeLocation = (ArcGaugeLocation)value;
                    OnStyleChanged();
                }
            }
        }
    }
}
