using WelmeBex.Dashboards.Gauges;
using WelmeBex.Mvvm.ViewModels.Color;
using System.Runtime.CompilerServices;

namespace WelmeBex.Mvvm.ViewModels.Dashboards.Style
{
    /// <summary>
    /// The ViewModel for clock-gauge frame.
    /// </summary>
    public class ClockGaugeFrameViewModel : GaugeFrameViewModel
    {
        #region Fields

        /// <summary>
        /// The clock frame style that the color and font-scale editors change.
        /// </summary>
        private readonly ClockGaugeFrameStyle gaugeValueFrameStyle;
        private readonly ColorSelectorViewModel valueColor;
        private readonly SliderViewModel valueFontScale;
        #endregion

        /// <inheritdoc/>
        public override bool HasTitle { get; } = false;

        /// <summary>
        /// Gets the gauge value color.
        /// </summary>
        public ColorSelectorViewModel ValueColor { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        /// <summary>
        /// Gets the gauge value font size.
        /// </summary>
        public SliderViewModel ValueFontScale { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        /// <summary>
        /// Undoes the setup done for this frame editor when it is torn down.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void TearDown()
        {
        }

        /// <summary>
        /// Handler called when the color editor reports a change to the value color.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ValueColor_ColorChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handler called when the slider reports a change to the value font scale.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ValueFontScale_ValueChanged(object sender, EventArgs e)
        {
        }
    }
}
