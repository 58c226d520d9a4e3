/*
 * Configures a digital gauge's title and number of decimals. The constructor loads both from the
 * gauge's DigitalGaugeConfiguration into fields. ApplyChanges, which the base calls when the page
 * goes away, writes them back together with the chosen loggable item.
 */
using WelmeBex.AppCore.PIDs;
using WelmeBex.AppCore.Services;
using WelmeBex.Dashboards;
using WelmeBex.Utilities;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.OBD2.Units;
using System;
using System.Runtime.CompilerServices;

namespace WelmeBex.Mvvm.ViewModels.Dashboards.Configuration;

public class DigitalGaugeConfigurationViewModel : ConfigurationViewModel
{
    private readonly DigitalGaugeConfiguration configuration;

    private string title;

    readonly string[] numberOfDecimalsOptions;
    private int numberOfDecimalsSelectedIndex;

    public DigitalGaugeConfigurationViewModel(DashboardItem dashboardItem, IUnitSystemProvider unitSystemProvider, IDialogService dialogService,
        ILoggableItemSupportService loggableItemSupportService, IErrorService errorService)
        : base(dashboardItem, unitSystemProvider, dialogService, loggableItemSupportService, errorService)
    {
        // The dashboard item's view settings must be a DigitalGaugeConfiguration, or the cast
        // throws.
        configuration = (DigitalGaugeConfiguration)dashboardItem.ViewSettings;
        numberOfDecimalsOptions = Enum.GetValues<NumberOfDecimals>().Select(decimals => decimals.GetDescription()).ToArray();
        title = configuration.Title1;
        // The selected index is the enum's numeric value. It lines up with the option array, built
        // in enum order, when the values run from zero in declaration order.
        numberOfDecimalsSelectedIndex = (int)configuration.NumDecimals;
        // The fields above are set directly, not through the setters. This call clears the flag
        // raised by the base constructor's assignment.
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

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void HandleNewPidSelected()
    {
        // Nothing to do at the moment
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void ApplyChanges()
    {
        configuration.Title1 = title;
        // Enum.ToObject turns the picker index back into the enum value, the reverse of the cast
        // in the constructor.
        configuration.NumDecimals =
            (NumberOfDecimals)Enum.ToObject(typeof(NumberOfDecimals), numberOfDecimalsSelectedIndex);
        dashboardItem.LoggableItem = ConfiguredLoggableItem;
    }
}
