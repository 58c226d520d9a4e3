using WelmeBex.AppCore.Primitives;
using WelmeBex.Dashboards;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.Utilities.Settings;
using System.CodeDom.Compiler;

namespace WelmeBex.Mvvm.ViewModels.Dashboards.Style;

/// <summary>Represents a view model for <see cref="RadialGaugeConfiguration"/>.</summary>
public sealed class RadialGaugeDesignerViewModel : GaugeDesignerViewModel
{
    private readonly Preferences preferences;
    private readonly RadialGaugeView radialGauge;
    private double gaugeValue;
    private RadialGaugeFrameViewModel frame = default!;
    private GaugeAxisViewModel axis = default!;
    private RadialGaugeNeedleViewModel needle = default!;
    private GaugeRangeViewModel range = default!;
    private GaugeWarningViewModel warnings = default!;

    /// <summary>Sets the current reading of the designer.
    /// The designer sets this normally as a psuedo speedometer / dashboard arrow movement. If external data is
    /// available to simulate a value, that is set here. This applies to all gauges, but is currently mostly used on
    /// <see cref="RadialGaugeConfiguration"/> and <see cref="VerticalBarGaugeConfiguration"/>, etc.</summary>
    public override double GaugeValue
    {
        set
        {
            gaugeValue = value;
            // The preview gauge gets the value immediately, and the stored copy lets it be
            // restored after a new style is applied.
            radialGauge.Value = value;
            Frame.OnGaugeValue(value);
        }
    }

    /// <summary>Gets the radial gauge configuration associated with the current style.</summary>
    /// <exception cref="InvalidCastException">Thrown when the configuration type is invalid.</exception>
    private RadialGaugeConfiguration RadialGaugeConfiguration => (RadialGaugeConfiguration)Configuration;

    /// <summary>Gets the <see cref="RadialGaugeFrameViewModel"/>.</summary>
    public RadialGaugeFrameViewModel Frame => frame;

    /// <summary>Gets the <see cref="GaugeAxisViewModel"/>.</summary>
    public GaugeAxisViewModel Axis => axis;

    /// <summary>Gets the <see cref="RadialGaugeNeedleViewModel"/>.</summary>
    public RadialGaugeNeedleViewModel Needle => needle;

    /// <summary>Gets the <see cref="GaugeRangeViewModel"/>.</summary>
    public GaugeRangeViewModel Range => range;

    /// <summary>Gets the <see cref="GaugeWarningViewModel"/>.</summary>
    public GaugeWarningViewModel Warnings => warnings;

    /// <inheritdoc/>
    protected override void OnNewStyleApplied()
    {
        // Applying a new style can reset the preview, so the last reading is pushed back to keep
        // the needle in place.
        radialGauge.Value = gaugeValue;
    }

    /// <inheritdoc/>
    protected override void TearDown()
    {
        // The handler is detached before the children are torn down, so a late style event from
        // the warnings does not reach this view model.
        warnings.StyleChanged -= Warnings_StyleChanged;

        frame.TearDown();
        axis.TearDown();
        needle.TearDown();
        range.TearDown();
        warnings.TearDown();
    }

    private void Warnings_StyleChanged(object? sender, EventArgs e)
    {
    }
}
