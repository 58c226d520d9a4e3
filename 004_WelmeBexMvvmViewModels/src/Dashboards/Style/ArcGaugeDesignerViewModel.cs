using WelmeBex.Dashboards.Gauges;
using WelmeBex.Resources;
using WelmeBex.Utilities.Settings;
using System.Runtime.CompilerServices;

namespace WelmeBex.Mvvm.ViewModels.Dashboards.Style
{
    /// <summary>
    /// The ViewModel for Arc-Gauge-Designer.
    /// </summary>
    public sealed class ArcGaugeDesignerViewModel : GaugeDesignerViewModel
    {
        #region Fields

        /// <summary>
        /// Preferences are held for reading settings while the arc gauge is styled.
        /// </summary>
        private readonly Preferences preferences;
        private readonly ArcGaugeView arcGauge;
        /// <summary>
        /// The value shown on the preview gauge, held here so the preview can be redrawn when it
        /// changes.
        /// </summary>
        private double gaugeValue;
        /// <summary>
        /// Frame, axis and range editors are not readonly because they can be replaced, for example
        /// when a new style is applied.
        /// </summary>
        private ArcGaugeFrameViewModel frame;
        private GaugeAxisViewModel axis;
        private GaugeRangeViewModel range;
        #endregion

        /// <inheritdoc/>
        public override double GaugeValue { [MethodImpl(MethodImplOptions.NoInlining)]set { } }

        /// <summary>
        /// The configuration of the arc gauge being designed.
        /// </summary>
        private ArcGaugeConfiguration ArcGaugeConfiguration { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        /// <summary>
        /// Gets the arc-gauge frame.
        /// </summary>
        public ArcGaugeFrameViewModel Frame { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        /// <summary>
        /// Gets the gauge axis.
        /// </summary>
        public GaugeAxisViewModel Axis { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        /// <summary>
        /// Gets the gauge range.
        /// </summary>
        public GaugeRangeViewModel Range { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        /// <summary>
        /// Called after a style is applied, so the editors can follow the new style.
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

        /// <summary>
        /// Sets the arc location on the given templates; the list may hold several templates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetArcGaugeLocation(IList<GaugeTemplate> templates)
        {
        }
    }
}
