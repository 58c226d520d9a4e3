/*
 * Configures a radial gauge's title, minimum and maximum, number of decimals and value multiplier.
 * The option lists come from the base BuildNumberOptions. Min and max stay text until ApplyChanges
 * parses them, and a new loggable item of another numerical type resets them to the stored values.
 */
using WelmeBex.AppCore.Extensions;
using WelmeBex.AppCore.PIDs;
using WelmeBex.AppCore.Services;
using WelmeBex.Dashboards;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.OBD2.Units;
using WelmeBex.Utilities;
using System;
using System.Runtime.CompilerServices;

namespace WelmeBex.Mvvm.ViewModels.Dashboards.Configuration;

public class RadialGaugeConfigurationViewModel : ConfigurationViewModel
{
    private readonly RadialGaugeConfiguration configuration;

    private string title;
    private string min;
    private string max;

    readonly string[] numberOfDecimalsOptions;
    private int numberOfDecimalsSelectedIndex;

    readonly string[] multiplierOptions;
    private int multiplierSelectedIndex;

    /// <summary>
    /// The fields start at the gauge's configuration; loading them is no edit.
    /// </summary>
    public RadialGaugeConfigurationViewModel(DashboardItem dashboardItem, IUnitSystemProvider unitSystemProvider, IDialogService dialogService,
        ILoggableItemSupportService loggableItemSupportService, IErrorService errorService)
        : base(dashboardItem, unitSystemProvider, dialogService, loggableItemSupportService, errorService)
    {
        configuration = (RadialGaugeConfiguration)dashboardItem.ViewSettings;
        (numberOfDecimalsOptions, multiplierOptions) = BuildNumberOptions();
        title = configuration.Title;
        min = configuration.MinValue.ToString();
        max = configuration.MaxValue.ToString();
        // The decimals index is the enum's numeric value, converted back with Enum.ToObject when
        // applying.
        numberOfDecimalsSelectedIndex = (int)configuration.NumDecimals;
        // The multiplier is instead located by its position in Enum.GetValues, and ApplyChanges
        // indexes the same array. It therefore round-trips by position whatever the enum's numeric
        // values are. A value not found in the array gives -1.
        multiplierSelectedIndex = Array.IndexOf(Enum.GetValues<ValueMultiplier>(), configuration.ValueMultiplier);
        // Clears the change flag raised by the base's first loggable item assignment.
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

    public string[] NumberOfDecimalsOptions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => numberOfDecimalsOptions;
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

    public string[] MultiplierOptions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => multiplierOptions;
    }
    public int MultiplierSelectedIndex
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => multiplierSelectedIndex;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            multiplierSelectedIndex = value;
            changesMade = true;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void HandleNewPidSelected()
    {
        // Compared with the dashboard item's loggable item, which ApplyChanges has not yet
        // replaced. An item of the same numerical type keeps the typed range.
        if (ConfiguredLoggableItem.LoggableItemNumericalType == dashboardItem.LoggableItem.LoggableItemNumericalType)
        {
            return;     // No change
        }

        // Set through the properties so the reset is recorded as a change.
        Min = configuration.MinValue.ToString();
        Max = configuration.MaxValue.ToString();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void ApplyChanges()
    {
        configuration.Title1 = title;
        // The parse uses the current culture's number format; text that is no number keeps the
        // value as it was.
        configuration.MinValue = double.TryParse(min, out double value) ? value : configuration.MinValue;
        // The same out local is reused. For example, min "0" and max "8000" store 0 and 8000,
        // while max "x" keeps the old maximum.
        configuration.MaxValue = double.TryParse(max, out value) ? value : configuration.MaxValue;
        configuration.NumDecimals =
            (NumberOfDecimals)Enum.ToObject(typeof(NumberOfDecimals), numberOfDecimalsSelectedIndex);
        configuration.ValueMultiplier =
            Enum.GetValues<ValueMultiplier>()[multiplierSelectedIndex];
        dashboardItem.LoggableItem = ConfiguredLoggableItem;
    }
}
