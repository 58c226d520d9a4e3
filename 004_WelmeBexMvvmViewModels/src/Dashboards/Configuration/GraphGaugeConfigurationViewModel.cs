/*
 * Configures a graph gauge: its title, automatic or fixed range, minimum and maximum, number of
 * samples, decimals and graph type. Numbers are held as text while the page is open and parsed
 * only in ApplyChanges, where text that does not parse keeps the stored value. Picking a loggable
 * item of a different numerical type resets the range text to the stored configuration values.
 */
using WelmeBex.AppCore.Extensions;
using WelmeBex.AppCore.PIDs;
using WelmeBex.AppCore.Services;
using WelmeBex.Core;
using WelmeBex.Dashboards;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.OBD2.Units;
using WelmeBex.Utilities;
using System;
using System.Runtime.CompilerServices;

namespace WelmeBex.Mvvm.ViewModels.Dashboards.Configuration;

public class GraphGaugeConfigurationViewModel : ConfigurationViewModel
{
    private readonly GraphGaugeConfiguration configuration;

    /// <summary>
    /// Four characters, the length of the largest allowed count, 9999.
    /// </summary>
    public const int NumberOfSamplesMaxLength = 4;

    const int MaxNumberOfSamples = 9999;

    private string title;
    private bool autoMinMax;
    private string min;
    private string max;
    /// <summary>
    /// Text as typed. It is parsed into NumberOfPoints only when changes are applied.
    /// </summary>
    private string numberOfSamples;

    readonly string[] numberDecimalsOptions;
    private int numberOfDecimalsSelectedIndex;

    readonly string[] graphTypeOptions;
    private int graphTypeSelectedIndex;

    public GraphGaugeConfigurationViewModel(DashboardItem dashboardItem, IUnitSystemProvider unitSystemProvider, IDialogService dialogService,
        ILoggableItemSupportService loggableItemSupportService, IErrorService errorService)
        : base(dashboardItem, unitSystemProvider, dialogService, loggableItemSupportService, errorService)
    {
        configuration = (GraphGaugeConfiguration)dashboardItem.ViewSettings;
        numberDecimalsOptions = Enum.GetValues<NumberOfDecimals>().Select(decimals => decimals.GetDescription()).ToArray();
        // Enum.GetValues lists a value once for each name. Distinct drops extra names that share a
        // value, leaving one option per graph type.
        graphTypeOptions = Enum.GetValues<GraphGaugeType>().Distinct().Select(type => type.GetDescription()).ToArray();
        title = configuration.Title1;
        autoMinMax = configuration.AutoMinMax;
        min = configuration.MinValue.ToString();
        max = configuration.MaxValue.ToString();
        numberOfSamples = configuration.NumberOfPoints.ToString();
        numberOfDecimalsSelectedIndex = (int)configuration.NumDecimals;
        // As with the decimals, the graph type index is the enum's numeric value and is converted
        // back with Enum.ToObject.
        graphTypeSelectedIndex = (int)configuration.GraphType;
        // Clears the change flag set when the base assigned the loggable item. The fields above
        // were written directly and set no flag.
        InitializationComplete();
    }

    public string Title
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => title;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            title = value;
            changesMade = true;
        }
    }

    public bool AutoMinMax
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => autoMinMax;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            autoMinMax = value;
            changesMade = true;
        }
    }

    public string Min
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => min;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            min = value;
            changesMade = true;
        }
    }

    public string Max
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => max;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            max = value;
            changesMade = true;
        }
    }

    public string NumberOfSamples
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => numberOfSamples;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            // Every edit is bounded by LimitRange against 0 to 9999 before it is kept.
            numberOfSamples = value.LimitRange(0, MaxNumberOfSamples);
            changesMade = true;
        }
    }

    public string[] NumberOfDecimalsOptions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => numberDecimalsOptions;
    }

    public int NumberOfDecimalsSelectedIndex
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => numberOfDecimalsSelectedIndex;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            numberOfDecimalsSelectedIndex = value;
            changesMade = true;
        }
    }

    public string[] GraphTypeOptions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => graphTypeOptions;
    }

    public int GraphTypeSelectedIndex
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => graphTypeSelectedIndex;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            graphTypeSelectedIndex = value;
            changesMade = true;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void HandleNewPidSelected()
    {
        // dashboardItem.LoggableItem is still the item the gauge had when the page opened, because
        // ApplyChanges has not run yet. A new item of the same numerical type keeps the typed
        // range.
        if (dashboardItem.LoggableItem.LoggableItemNumericalType != ConfiguredLoggableItem.LoggableItemNumericalType)
        {
            // Set through the properties so the reset counts as a change. It restores the stored
            // values and discards any range typed since.
            Min = configuration.MinValue.ToString();
            Max = configuration.MaxValue.ToString();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void ApplyChanges()
    {
        configuration.Title1 = title;
        configuration.AutoMinMax = autoMinMax;
        // double.TryParse and int.TryParse use the current culture; text that is no number in that
        // culture's format keeps the value the configuration had.
        configuration.MinValue = double.TryParse(min, out double value) ? value : configuration.MinValue;
        // The same local is reused for the maximum. For example, min "abc" and max "120" keep the
        // old minimum and store 120.
        configuration.MaxValue = double.TryParse(max, out value) ? value : configuration.MaxValue;
        // A sample count such as "250" becomes 250 points, while empty text keeps the old count.
        configuration.NumberOfPoints = int.TryParse(numberOfSamples, out int points) ? points : configuration.NumberOfPoints;
        configuration.NumDecimals =
            (NumberOfDecimals)Enum.ToObject(typeof(NumberOfDecimals), numberOfDecimalsSelectedIndex);
        configuration.GraphType =
            (GraphGaugeType)Enum.ToObject(typeof(GraphGaugeType), graphTypeSelectedIndex);
        dashboardItem.LoggableItem = ConfiguredLoggableItem;
    }
}
