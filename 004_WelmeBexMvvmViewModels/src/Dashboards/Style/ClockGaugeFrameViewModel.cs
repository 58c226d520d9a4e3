/*
 * Edits the frame of a clock gauge style, adding a colour and a font scale for the shown value to
 * the base frame editor, which here reports no title. Each added editor starts from the style's
 * current value and calls back into a handler. The handler copies the new value into the style and
 * reports the change through OnStyleChanged.
 */
using WelmeBex.AppCore.Services;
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

        private readonly ClockGaugeFrameStyle gaugeValueFrameStyle;
        private readonly ColorSelectorViewModel valueColor;
        private readonly SliderViewModel valueFontScale;
        #endregion

        public ClockGaugeFrameViewModel(ClockGaugeFrameStyle frameStyle, IDialogService dialogService)
            : base(frameStyle, dialogService)
        {
            gaugeValueFrameStyle = frameStyle;
            valueColor = new ColorSelectorViewModel(frameStyle.ValueColor, ValueColor_ColorChanged, dialogService);
            // The slider starts at the style's current value scale and calls
            // ValueFontScale_ValueChanged on each change.
            valueFontScale = new SliderViewModel(0, 2, frameStyle.ValueFontScale, 2, ValueFontScale_ValueChanged, dialogService);
        }

        /// <inheritdoc/>
        public override bool HasTitle { get; } = false;

        /// <summary>
        /// Gets the gauge value color.
        /// </summary>
        public ColorSelectorViewModel ValueColor => valueColor;

        /// <summary>
        /// Gets the gauge value font size.
        /// </summary>
        public SliderViewModel ValueFontScale => valueFontScale;

        internal override void TearDown()
        {
            // The base frame's editors are torn down first, then the two added here.
            base.TearDown();
            valueColor.TearDown();
            valueFontScale.TearDown();
        }

        private void ValueColor_ColorChanged(object? sender, EventArgs e)
        {
            gaugeValueFrameStyle.ValueColor = valueColor.Color;
            OnStyleChanged();
        }

        private void ValueFontScale_ValueChanged(object? sender, EventArgs e)
        {
            gaugeValueFrameStyle.ValueFontScale = valueFontScale.ValueFloat;
            OnStyleChanged();
        }
    }
}
