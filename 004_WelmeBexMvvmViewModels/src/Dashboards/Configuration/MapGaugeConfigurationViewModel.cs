using WelmeBex.AppCore.PIDs;
using WelmeBex.AppCore.Services;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.OBD2.Units;
using WelmeBex.Utilities.Settings;
using System;
using System.Runtime.CompilerServices;

namespace WelmeBex.Mvvm.ViewModels.Dashboards.Configuration;

/// <summary>
/// Edits the display mode and the monitored item of a map gauge.
/// </summary>
public class MapGaugeConfigurationViewModel : ConfigurationViewModel
{
    private readonly MapGaugeConfiguration configuration;

    readonly string[] mapModeOptions;
    private int mapModeSelectedIndex;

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
            changesMade = true;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void ApplyChanges()
    {
        // The picker index becomes a MapDisplayMode by its numeric value, so MapModeOptions must
        // list the modes in enum order.
        configuration.MapMode =
            (MapDisplayMode)Enum.ToObject(typeof(MapDisplayMode), mapModeSelectedIndex);
        configuration.LoggableItem = ConfiguredLoggableItem;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void HandleNewPidSelected()
    {
        // Nothing at the moment
    }
}
