/*
 * Edits the axis scaling of one graph item. The automatic/manual switches write the scaling type
 * straight to the item. The minimum and maximum are kept as validated text, and they are converted
 * to the item's unit and written to it only while scaling is manual. A command suggests bounds
 * from the item's range by assigning them through the same setters.
 */
using CommunityToolkit.Mvvm.Input;
using WelmeBex.Graphing;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.OBD2.Units;
using WelmeBex.Resources;

namespace WelmeBex.Mvvm.ViewModels.Logs.Graphing;

public partial class AxisScalingViewModel(GraphItem graphItem, UnitSystem unitSystem) : ObservableValidatorViewModel
{
    private readonly GraphItem graphItem = graphItem;
    private readonly UnitSystem unitSystem = unitSystem;
    /// <summary>
    /// A bound the item does not have yet shows as "?" in the editor.
    /// </summary>
    private string axisMinimum = graphItem.AxisMinimum is null ? "?" : graphItem.AxisMinimum.Value.ToString();
    private string axisMaximum = graphItem.AxisMaximum is null ? "?" : graphItem.AxisMaximum.Value.ToString();

    public AxisScalingType AxisScalingType => graphItem.AxisScalingType;
    public bool IsAutomatic { get => AxisScalingType == AxisScalingType.Automatic; set => SetAxisScalingType(value); }
    /// <summary>
    /// The setter passes the negated value, so setting IsManual to false selects Automatic.
    /// </summary>
    public bool IsManual { get => AxisScalingType == AxisScalingType.Manual; set => SetAxisScalingType(!value); }
    public string AxisMinimum
    {
        get => axisMinimum;
        set
        {
            // The text is stored and validated even when scaling is automatic, but it reaches the
            // item only in manual mode.
            SetProperty(ref axisMinimum, value, true);
            if (AxisScalingType == AxisScalingType.Manual) { graphItem.AxisMinimum = axisMinimum.ConvertToObdUnit(graphItem.Unit!); }
        }
    }

    public string AxisMaximum
    {
        get => axisMaximum;
        set
        {
            SetProperty(ref axisMaximum, value, true);
            if (AxisScalingType == AxisScalingType.Manual) { graphItem.AxisMaximum = axisMaximum.ConvertToObdUnit(graphItem.Unit!); }
        }
    }

    [RelayCommand]
    private void SuggestMinMax()
    {
        // With no range, or a range of exactly 0 to 0, the suggestion falls back to 0 to 1.
        if (graphItem.Range is null or { Min: 0.0, Max: 0.0 })
        {
            AxisMinimum = "0";
            AxisMaximum = "1";
            return;
        }

        double min = graphItem.Range.Min;
        double max = graphItem.Range.Max;
        // Pads each end by a twentieth of the span away from the range; for example 10 to 30 gives
        // an increment of 1 and suggests 9 to 31.
        double increment = (max - min) / 20.0;
        // A flat or reversed range gets a fixed half-unit of width, for example 5 to 5 becomes 4.5
        // to 5.5, and the tiny increment then adds nothing more.
        if (increment < 0.00001)
        {
            min -= 0.5;
            max += 0.5;
        }
        // An end at exactly zero is not padded, so 0 to 20 gives an increment of 1 and suggests 0
        // to 21.
        if (min > 0.0) { min -= increment; }
        else if (min < 0.0) { min -= increment; }
        if (max > 0.0) { max += increment; }
        else if (max < 0.0) { max += increment; }

        AxisMinimum = Math.Round(min, 3).ToInvariantFormattedValue(unitSystem);
        AxisMaximum = Math.Round(max, 3).ToInvariantFormattedValue(unitSystem);
    }

    private void SetAxisScalingType(bool isAutomatic) => graphItem.AxisScalingType = isAutomatic ? AxisScalingType.Automatic : AxisScalingType.Manual;
}
