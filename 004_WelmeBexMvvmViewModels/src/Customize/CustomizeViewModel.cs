/*
 * Lists one module's codings by category and lets the user stage, write or drop setting changes,
 * all through VehicleManagementService.Macro. When the page appears, it reads the connected
 * network, checks whether the module is supported, lists the codings held by Macro, refreshes the
 * command states and turns continuous processing on. Selecting a setting updates its picker data
 * and stages it. Apply writes the staged settings on a worker thread and shows each failure.
 * Leaving the page, or loading a new enhanced diagnostic, disconnects the network, clears staged
 * settings and empties Groups and Items.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.ApplicationModel;
using WelmeBex.AppCore.Classes;
using WelmeBex.AppCore.Exceptions;
using WelmeBex.Utilities;
using WelmeBex.AppCore.Services;
using WelmeBex.OBD2.Enhanced;
using WelmeBex.Utilities.Logging;

namespace WelmeBex.Mvvm.ViewModels.Customize;

public partial class CustomizeViewModel : ScanToolViewModel<CustomizeItemsGroupedByCategory>
{
    #region Fields - Private

    /// <summary>
    /// Backing field for ConnectedNetwork; assign through the property so SelectedModule and the
    /// history command are refreshed.
    /// </summary>
    private EnhancedNetwork? connectedNetwork;
    private readonly INavigationService navigationService;

    #endregion

    #region Constructors

    public CustomizeViewModel(WelmeBex.OBD2.ScanTool scanTool, IDialogService dialogService, IErrorService errorService, IMainThreadService mainThreadService,
        IVehicleManagementService vehicleManagementService, INavigationService navigationService)
        : base(scanTool, dialogService, errorService, mainThreadService)
    {
        VehicleManagementService = vehicleManagementService;
        this.navigationService = navigationService;
        // Loading a new enhanced diagnostic runs the same teardown as leaving the page, marshalled
        // to the main thread.
        vehicleManagementService.NewEnhancedDiagnosticLoaded += VehicleManagementService_NewEnhancedDiagnosticLoaded;
        // Picking a setting's item stages it to be written.
        PropertyChanged += (_, e) =>
        {
            // Reacts only when SelectedItem becomes a CustomizeItem with a non-null Setting;
            // module rows and null selections are ignored. Picker data is updated before staging,
            // and the command states are recomputed afterwards.
            if (e.PropertyName != nameof(SelectedItem) || SelectedItem is not CustomizeItem { Setting: { } setting }) return;
            onSelectedSettingChanged();
            VehicleManagementService.Macro.StageSetting(setting);
            setApplyAndClearButtonStates();
        };
    }

    #endregion

    #region Properties - Protected

    protected override bool DisplayWarningIfEngineRunning
    {
        // The getter is always false; assigning true stores nothing and instead shows a "scan tool
        // active" error, while assigning false does nothing.
        get => false;
        set
        {
            if (!value) return;
            
            var exception = new ScanToolException(
                LogEvent.InvalidOperationException,
                SharedStringResources.Scan_Tool_Currently_Active
            );
            applyError(exception, LogEvent.InvalidOperationException);
        }
    }

    #endregion

    #region Properties - Private

    private IVehicleManagementService VehicleManagementService { get; }

    /// <summary>
    /// No groups: the list shown when the module has no codings.
    /// </summary>
    private static CustomizeItemsGroupedByCategory EmptyListItemGroups => [];

    /// <summary>
    /// Flattens Groups twice, down to single CustomizeItem entries, and keeps those flagged
    /// UpdateNonTransmittedData. It is lazy and re-evaluated on every access, so callers snapshot
    /// it with ToList before changing the flags.
    /// </summary>
    private IEnumerable<CustomizeItem> StagedItems => Groups!.SelectMany(g => g).SelectMany(i => i).Where(i => i.UpdateNonTransmittedData);

    private EnhancedNetwork? ConnectedNetwork
    {
        get => connectedNetwork;
        set
        {
            // SelectedModule is taken from SelectedItem only when that is a CustomizeItemModule;
            // otherwise it becomes null and the history command is disabled.
            connectedNetwork = value;
            var selectedModuleItem = SelectedItem as CustomizeItemModule;
            SelectedModule = selectedModuleItem?.Module;
            CanDisplayHistory = SelectedModule is { IsSupported: true, IsEnabled: true };
        }
    }
    
    #endregion
    
    #region Properties - Public

    public EnhancedModule? SelectedModule { get; private set; }
    
    public string SelectedModuleName { get; private set; } = string.Empty;

    private bool CanApplyChanges
    {
        // The assigned value is discarded; the setter only makes ApplyCommand re-query
        // canApplyOrClearChanges. CanClearChanges and CanDisplayHistory work the same way for
        // their commands.
        set => ApplyCommand.NotifyCanExecuteChanged();
    }

    private bool CanClearChanges
    {
        set => ClearCommand.NotifyCanExecuteChanged();
    }

    public bool IsFeatureSupported { get; private set; }
    
    private bool CanDisplayHistory
    {
        set => DisplayHistoryCommand.NotifyCanExecuteChanged();
    }

    #endregion

    #region Methods - Private

    /// <summary>
    /// CanExecute for both Apply and Clear: the page is active, Macro allows changes, and at least
    /// one item is staged.
    /// </summary>
    private bool canApplyOrClearChanges() => IsActive && VehicleManagementService.Macro.CanChangeEnhancedSettings && StagedItems.Any();

    private void applyError(Exception exception, LogEvent logEvent) =>
        mainThreadService.BeginInvokeOnMainThread(async () => await errorService.ShowError(exception, logEvent.ToString()));

    /// <summary>
    /// Reads a value the page can't do without; a failure is shown and gives the default.
    /// </summary>
    private T required<T>(Func<T> read)
    {
        // On failure the error is shown and default is returned: false for a bool and null for a
        // reference. For example, a throwing CanChangeEnhancedSettings yields false.
        try
        {
            return read();
        }
        catch (Exception ex)
        {
            applyError(ex, LogEvent.InvalidOperationException);
            return default!;
        }
    }

    private void afterPageAppearing() => enableOrDisableContinuousProcessingIfSupported(true);

    private void enableOrDisableContinuousProcessingIfSupported(bool enable) => VehicleManagementService.Macro.EnableContinuousProcessing(enable);

    private void setCanDisplayHistory()
    {
        // Asks Macro whether history exists for the connected network type (High if there is none)
        // and the module address (UNAVAILABLE_AS_BYTE if there is none). A faulted or cancelled
        // task counts as false, and the result is applied on the main thread.
        VehicleManagementService.Macro.
            ForModuleShowCodingHistoryIfAvailableAsync(ConnectedNetwork?.NetworkType ?? EnhancedNetworkType.High,
                SelectedModule?.Address?.Id ?? Constants.UNAVAILABLE_AS_BYTE).
            ContinueWith(task =>
            {
                var canDisplay = task is { IsCompletedSuccessfully: true, Result: true };
                MainThread.BeginInvokeOnMainThread(() => CanDisplayHistory = canDisplay);
            });
    }

    private void clearItemsAndShowFeatureNotAvailableText()
    {
        AddGroupedItem(EmptyListItemGroups);
        SelectedModuleName = string.Empty;
        IsFeatureSupported = false;
        StateChanged(); // For the case where the user changes modules without viewing any coding data.
    }

    private void addCodingsToUI(ReadOnlyCollection<EnhancedCoding> codings)
    {
        var itemGroups = new CustomizeItemsGroupedByCategory();

        // Each coding becomes a CustomizeItems under its category holding only its supported
        // settings. A setting with an empty FriendlyDisplayValue and Value 3 shows the RAW_
        // resource text followed by 3.
        itemGroups.AddRange(
            from coding in codings let items = new CustomizeItems(coding.Category) select
            new Func<CustomizeItems>(() =>
                {
                    items.AddRange(from setting
                        in coding.Settings
                        where setting is { IsSupported: true }
                        select
                            new CustomizeItem(setting)
                            {
                                Value = setting is not { FriendlyDisplayValue.Length: > 0 }
                                    ? $"{CustomizeResources.RAW_}{setting.Value}"
                                    : setting.FriendlyDisplayValue,
                                UnitsPlaceholder = setting.Units
                            });
                    return items;
                }).Invoke()
        );

        // Count is the number of codings, so a coding with no supported settings still adds an
        // empty group. Only an empty codings collection leaves the current list untouched.
        if (itemGroups.Count <= 0)
        {
            return;
        }

        // Clearing before adding keeps repeated refreshes from duplicating rows.
        Groups!.Clear();
        Items.Clear();
        AddGroupedItem(itemGroups);
    }

    private void onSelectedSettingChanged()
    {
        var customizeItem = SelectedItem as CustomizeItem;
        string value;

        ReadOnlyCollection<EnhancedCodingSettingValue>? settingValues;
        // The picker is enabled only for settings offering between 1 and PICKER_ITEM_LIMIT−1
        // values; a missing item or setting gives an empty collection, which disables it.
        var isPickerEnabled = (settingValues = customizeItem?.
            Setting?.GetAvailableSettingValues() ?? new ReadOnlyCollection<EnhancedCodingSettingValue>([]))?.
            Count is > 0 and < Constants.PICKER_ITEM_LIMIT;
        // A unitless numeric value is mapped to the PickerDisplayValue of the choice whose
        // FriendlyName matches it ordinally, or to an empty string when nothing matches. Any other
        // value is passed through as shown.
        if (isPickerEnabled && customizeItem is { UnitsPlaceholder.Length: 0 } &&
            MathUtility.IsNumeric(customizeItem.Value))
        {
            var setting = settingValues!.FirstOrDefault(sv =>
                string.CompareOrdinal(sv.FriendlyName, customizeItem.Value) == 0
            );
            value = setting?.Value.PickerDisplayValue ?? string.Empty;
        }
        else
        {
            value = customizeItem?.Value ?? string.Empty;
        }
        customizeItem?.UpdatePickerData(value);
    }

    private void setApplyAndClearButtonStates()
    {
        // Evaluated first, so a throwing CanChangeEnhancedSettings is reported once and treated as
        // false.
        var canChangeSettings = required(() => VehicleManagementService.Macro.CanChangeEnhancedSettings);
        CanApplyChanges =
            IsActive && (VehicleManagementService.Macro.AreEnhancedSettingsWritten || canChangeSettings);
        CanClearChanges = IsActive && canChangeSettings;
    }

    #endregion

    #region Methods - Protected

    /// <summary>
    /// Reads each coding's active setting from its module and lists the codings.
    /// </summary>
    protected override async Task RefreshCore()
    {
        // Unsupported modules read nothing. The read runs on the thread pool, and the list is
        // rebuilt from Macro afterwards.
        if (!VehicleManagementService.Macro.IsModuleSupported) return;
        await Task.Run(VehicleManagementService.Macro.ReadEnhancedCodings);
        addCodingsToUI(VehicleManagementService.Macro.EnhancedCodings);
    }

    protected override void AfterOnPageAppearing(bool didRefresh)
    {
        base.AfterOnPageAppearing(didRefresh);
        // The network must be set first: its setter derives SelectedModule, which
        // setCanDisplayHistory then uses.
        ConnectedNetwork = required(() => VehicleManagementService.Macro.ConnectedNetwork);
        setCanDisplayHistory();
        IsFeatureSupported = required(() => VehicleManagementService.Macro.IsModuleSupported);
        if (!IsFeatureSupported)
        {
            // Stops the refresh and shows the empty list when the module is unsupported.
            AfterOnPageRefreshStopped();
            clearItemsAndShowFeatureNotAvailableText();
        }
        else
        {
            // Lists the codings Macro already holds rather than reading them again.
            addCodingsToUI(VehicleManagementService.Macro.EnhancedCodings);
            setApplyAndClearButtonStates();
            afterPageAppearing();
        }
    }

    protected override void AfterOnPageDisappearing()
    {
        base.AfterOnPageDisappearing();
        /*
         * Disposing the engine pattern will also support cancellation for scenarios where the user
         * decides not to change the setting's value after being prompted to when this routine returns false. We also
         * need to disconnect the SWCAN high network specific need for processing often.
         */
        VehicleManagementService.DisconnectEnhancedNetworkIfAlreadyConnected();
        VehicleManagementService.Macro.DisableAndDisposeImplicitEngine();
        enableOrDisableContinuousProcessingIfSupported(false);
        // Category groups that fail the cast, or hold no non-empty lists, are skipped. Every
        // staged item left in the rest has its setting cleared in Macro, so nothing staged
        // outlives the page.
        foreach (var groups in from groupedItems
                in Groups!.Select(grouping => grouping as IItemGroupedByName<CustomizeItems>)
                let nonEmptyGroups
                    = groupedItems?.Where(g => g is { Count: > 0 })
                where nonEmptyGroups?.Any() == true
                select nonEmptyGroups)
        {
            foreach (var item
                in groups!.SelectMany(g => g).Select(i => i as CustomizeItem).Where(i => i is { UpdateNonTransmittedData: true }))
            {
                VehicleManagementService.Macro.ClearSetting(item!.Setting!);
            }
        }
        Groups!.Clear();
        Items.Clear();
        IsFeatureSupported = false;
    }

    #endregion

    #region Commands

    /// <summary>
    /// Writes the picked settings to their modules; a module's refusal is shown.
    /// </summary>
    [RelayCommand(CanExecute = nameof(canApplyOrClearChanges))]
    private async Task Apply()
    {
        // Every staged flag is cleared whatever the outcome. Each failed result is then shown as
        // its own error, with the coding's name and message.
        var results = await Task.Run(VehicleManagementService.Macro.WriteStagedSettings);
        foreach (var item in StagedItems.ToList())
        {
            item.UpdateNonTransmittedData = false;
        }
        foreach (var failed in results.Where(r => !r.Succeeded))
        {
            applyError(new ScanToolException(LogEvent.InvalidOperationException, $"{failed.Coding.Name}: {failed.Message}"), LogEvent.InvalidOperationException);
        }
        setApplyAndClearButtonStates();
        // History may exist after a write, so availability is checked again.
        setCanDisplayHistory();
    }

    /// <summary>
    /// Drops the picked settings not written.
    /// </summary>
    [RelayCommand(CanExecute = nameof(canApplyOrClearChanges))]
    private void Clear()
    {
        // ToList is needed because clearing the flag removes the item from StagedItems during the
        // loop.
        foreach (var item in StagedItems.ToList())
        {
            VehicleManagementService.Macro.ClearSetting(item.Setting);
            item.UpdateNonTransmittedData = false;
        }
        setApplyAndClearButtonStates();
    }

    /// <summary>
    /// No CanExecute is given, so the command can always run.
    /// </summary>
    [RelayCommand]
    private Task DisplayHistory() => navigationService.Customize.OpenCustomizeHistoryPageAsync();

    #endregion

    #region Events - Private, Instance

    private void VehicleManagementService_NewEnhancedDiagnosticLoaded(object? sender, EventArgs e) =>
        MainThread.BeginInvokeOnMainThread(() => AfterOnPageDisappearing());

    #endregion
}
