using WelmeBex.Dashboards;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.Resources;
using WelmeBex.Utilities.Settings;
using System.Runtime.CompilerServices;

namespace WelmeBex.Mvvm.ViewModels.Dashboards.Style
{
    /// <summary>
    /// The ViewModel for clock-gauge-designer.
    /// </summary>
    public sealed class ClockGaugeDesignerViewModel : GaugeDesignerViewModel
    {
        #region Fields

        /// <summary>
        /// Preferences are held for reading settings while the clock gauge is styled.
        /// </summary>
        private readonly Preferences preferences;
        private readonly ClockGaugeConfiguration clockGaugeConfiguration;
        private readonly IClockGaugeView clockGauge;
        /// <summary>
        /// The value shown on the preview clock, held here so the preview can be redrawn when it
        /// changes.
        /// </summary>
        private double gaugeValue;
        /// <summary>
        /// The frame editor is not readonly because it can be replaced, for example when a new
        /// style is applied.
        /// </summary>
        private ClockGaugeFrameViewModel frame;
        #endregion

        /// <inheritdoc/>
        public override double GaugeValue { [MethodImpl(MethodImplOptions.NoInlining)]set { } }

        private ClockGaugeConfiguration ClockGaugeConfiguration { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        /// <summary>
        /// Gets the clock-gauge frame.
        /// </summary>
        public ClockGaugeFrameViewModel Frame { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        /// <summary>
        /// Called after a style is applied, so the frame editor can follow the new style.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnNewStyleApplied()
        {
        }

        /// <summary>
        /// Undoes the setup done for this designer when the designer is torn down.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void TearDown() 
        {
        }
    }
}
