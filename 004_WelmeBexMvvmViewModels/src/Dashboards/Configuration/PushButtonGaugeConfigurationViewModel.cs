/*
 * Configures the action a push-button gauge performs, picked from the PushButtonAction
 * descriptions in enum order. The constructor loads the current action as an index, and
 * ApplyChanges writes the chosen action back.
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

public class PushButtonGaugeConfigurationViewModel : ConfigurationViewModel
{
    private readonly PushButtonGaugeConfiguration configuration;

    readonly string[] actionOptions;
    private int actionSelectedIndex;

    public PushButtonGaugeConfigurationViewModel(DashboardItem dashboardItem, IUnitSystemProvider unitSystemProvider, IDialogService dialogService,
        ILoggableItemSupportService loggableItemSupportService, IErrorService errorService)
        : base(dashboardItem, unitSystemProvider, dialogService, loggableItemSupportService, errorService)
    {
        // The view settings must be a PushButtonGaugeConfiguration, otherwise the cast throws.
        configuration = (PushButtonGaugeConfiguration)dashboardItem.ViewSettings;
        actionOptions = Enum.GetValues<PushButtonAction>().Select(action => action.GetDescription()).ToArray();
        // The action's numeric value is used as the picker index and is converted back through
        // Enum.ToObject when applying.
        actionSelectedIndex = (int)configuration.Action;
        InitializationComplete();
    }

    public string[] ActionOptions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get=> actionOptions;
    }

    public int ActionSelectedIndex
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => actionSelectedIndex;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            actionSelectedIndex = value;
            changesMade = true;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void ApplyChanges()
    {
        // Only the action is written here. This override does not copy ConfiguredLoggableItem to
        // the dashboard item.
        configuration.Action =
            (PushButtonAction)Enum.ToObject(typeof(PushButtonAction), actionSelectedIndex);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void HandleNewPidSelected()
    {
        // Nothing presently
    }
}
