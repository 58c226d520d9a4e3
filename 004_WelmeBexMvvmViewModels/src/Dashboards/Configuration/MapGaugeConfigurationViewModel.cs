/*
 * Configures a map gauge's display mode, chosen from the map type names of MapDisplayMode in enum
 * order. The constructor loads the mode as an index. ApplyChanges writes it back together with the
 * loggable item picked in the base.
 */
using WelmeBex.AppCore.PIDs;
using WelmeBex.AppCore.Services;
using WelmeBex.Dashboards;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.OBD2.Units;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Settings;
using System;
using System.Runtime.CompilerServices;

namespace WelmeBex.Mvvm.ViewModels.Dashboards.Configuration;

public class MapGaugeConfigurationViewModel : ConfigurationViewModel
{
    private readonly MapGaugeConfiguration configuration;

    readonly string[] mapModeOptions;
    private int mapModeSelectedIndex;

    public MapGaugeConfigurationViewModel(DashboardItem dashboardItem, IUnitSystemProvider unitSystemProvider, IDialogService dialogService,
        ILoggableItemSupportService loggableItemSupportService, IErrorService errorService)
        : base(dashboardItem, unitSystemProvider, dialogService, loggableItemSupportService, errorService)
    {
        // Throws on the cast if the dashboard item's view settings are not a
        // MapGaugeConfiguration.
        configuration = (MapGaugeConfiguration)dashboardItem.ViewSettings;
        mapModeOptions = Enum.GetValues<MapDisplayMode>().Select(mode => mode.GetMapTypeName()).ToArray();
        // The mode's numeric value doubles as its position in the option list, and Enum.ToObject
        // in ApplyChanges reverses it.
        mapModeSelectedIndex = (int)configuration.MapDisplayMode;
        InitializationComplete();
    }

    public string[] MapModeOptions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => mapModeOptions;
    }

    public int MapModeSelectedIndex
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => mapModeSelectedIndex;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            mapModeSelectedIndex = value;
            // Raises no property notice; only the flag records the edit.
            changesMade = true;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void ApplyChanges()
    {
        configuration.MapDisplayMode =
            (MapDisplayMode)Enum.ToObject(typeof(MapDisplayMode), mapModeSelectedIndex);
        dashboardItem.LoggableItem = ConfiguredLoggableItem;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void HandleNewPidSelected()
    {
        // Nothing at the moment
    }
}
