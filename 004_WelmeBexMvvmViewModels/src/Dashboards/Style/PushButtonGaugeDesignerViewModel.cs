using WelmeBex.AppCore.Primitives;
using WelmeBex.Dashboards;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.Utilities.Actions;
using WelmeBex.Utilities.Settings;
using System.CodeDom.Compiler;

namespace WelmeBex.Mvvm.ViewModels.Dashboards.Style;

/// <summary>Represents a view model for <see cref="PushButtonGaugeConfiguration"/>.</summary>
public sealed class PushButtonGaugeDesignerViewModel : GaugeDesignerViewModel
{
    private readonly Preferences preferences;

    private readonly IUserInitiatedActionHandler pushButtonGaugeResponder;
    private double gaugeValue;
    private GaugeFrameViewModel frame = default!;

    /// <summary>Sets the current reading of the designer.
    /// The designer sets this normally as a psuedo speedometer / dashboard arrow movement.If external data is
    /// available to simulate a value, that is set here.This applies to all gauges, but is currently mostly used on
    /// <see cref="RadialGaugeConfiguration"/> and <see cref="VerticalBarGaugeConfiguration"/>, etc.</summary>
    public override double GaugeValue
    {
        set
        {
            gaugeValue = value;
            // The reading is passed on to the frame so it can follow the value; Frame must be
            // assigned before this setter runs.
            Frame.OnGaugeValue(value);
        }
    }

    /// <summary>Gets the push button gauge configuration associated with the current style.</summary>
    /// <exception cref="InvalidCastException">Thrown when the configuration type is invalid.</exception>
    private PushButtonGaugeConfiguration PushButtonGaugeConfiguration => (PushButtonGaugeConfiguration)Configuration;

    /// <summary>Gets the <see cref="GaugeFrameViewModel"/>.</summary>
    public GaugeFrameViewModel Frame => frame;

    /// <inheritdoc/>
    protected override void OnNewStyleApplied()
    {
    }

    /// <inheritdoc/>
    protected override void TearDown()
    {
    }
}
