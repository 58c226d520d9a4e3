/*
 * Base for the pages that configure one dashboard gauge. It keeps the gauge's dashboard item, lets
 * the user pick the loggable item the gauge shows, and checks whether that item is supported.
 * Subclasses copy the gauge settings into their own fields and then call InitializationComplete;
 * after that, their setters and any property notice set changesMade. When the page goes away,
 * OnDisappearing calls the subclass's ApplyChanges to write the fields back, unless Cancel ran
 * first. OK and Cancel both ask the view to close through CloseRequested.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Extensions;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.PIDs;
using WelmeBex.AppCore.Primitives;
using WelmeBex.AppCore.Services;
using WelmeBex.Core;
using WelmeBex.Dashboards;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.OBD2.Units;
using WelmeBex.Utilities;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace WelmeBex.Mvvm.ViewModels.Dashboards.Configuration;

public abstract partial class ConfigurationViewModel : ObservableViewModel, IPidSelectorInformation
{
    protected readonly DashboardItem dashboardItem;
    private readonly IUnitSystemProvider unitSystemProvider;
    private readonly IDialogService dialogService;
    private readonly ILoggableItemSupportService loggableItemSupportService;
    protected readonly IErrorService errorService;

    /// <summary>
    /// Set by property notices, subclass setters and SelectLoggableItem. Cleared by
    /// InitializationComplete and OnDisappearing.
    /// </summary>
    protected bool changesMade;
    /// <summary>
    /// Once Cancel sets it, it stays set, so OnDisappearing writes nothing back for the rest of
    /// this view model's life.
    /// </summary>
    private bool userCanceled;
    private bool isSelectingLoggableItems;

    private LoggableItem configuredLoggableItem;

    private bool isPidSupported;

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected ConfigurationViewModel(DashboardItem dashboardItem,
                                     IUnitSystemProvider unitSystemProvider,
                                     IDialogService dialogService,
                                     ILoggableItemSupportService loggableItemSupportService,
                                     IErrorService errorService)
    {
        this.dashboardItem = dashboardItem;
        this.unitSystemProvider = unitSystemProvider;
        this.dialogService = dialogService;
        this.loggableItemSupportService = loggableItemSupportService;
        this.errorService = errorService;

        // Subscribed before ConfiguredLoggableItem is assigned, so that first assignment already
        // marks a change. Subclasses clear the flag again through InitializationComplete.
        PropertyChanged += ConfigurationViewModel_PropertyChanged;

        ConfiguredLoggableItem = dashboardItem.LoggableItem;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected abstract void ApplyChanges();
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected abstract void HandleNewPidSelected();

    protected LoggableItem ConfiguredLoggableItem
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => configuredLoggableItem;
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            // Stored without an equality check. The three derived display properties are
            // renotified on every assignment.
            configuredLoggableItem = value;
            OnPropertyChanged(nameof(PidName));
            OnPropertyChanged(nameof(UnitsName));
            OnPropertyChanged(nameof(HasUnits));
        }
    }

    public string PidName
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => configuredLoggableItem.Title;
    }

    public string UnitsName
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => configuredLoggableItem.GetTextUnits(unitSystemProvider);
    }

    public bool HasUnits
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => configuredLoggableItem.HasUnitsName;
    }

    public bool IsPidSupported
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => isPidSupported;
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set => SetProperty(ref isPidSupported, value);
    }

    /// <summary>
    /// The texts of the decimals and multiplier pickers, in enum order.
    /// </summary>
    protected static (string[] NumberOfDecimalsOptions, string[] MultiplierOptions) BuildNumberOptions() =>
        (Enum.GetValues<NumberOfDecimals>().Select(decimals => decimals.GetDescription()).ToArray(),
         Enum.GetValues<ValueMultiplier>().Select(multiplier => multiplier.GuiString).ToArray());

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void InitializationComplete()
    {
        changesMade = false; 	    // Undoes changes made as a result of
                                // moving viewmodel items to match values
                                // given by the dasboard item
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ConfigurationViewModel_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        // A notice without a property name, or one arriving while dashboardItem is null, does not
        // count as a change.
        if (e.PropertyName is null || dashboardItem is null)
        {
            return;
        }

        changesMade = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnDisappearing()
    {
        if (userCanceled)
        {
            return;     // No changes to apply
        }

        // Changes are written whether or not changesMade is set, and the dashboard item is then
        // told that changes were made.
        changesMade = false;
        ApplyChanges();
        dashboardItem.ChangesMade(true);
    }

    public event AsyncEventHandler CloseRequested;

    [RelayCommand]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private async Task SelectPid()
    {
        bool pidSelected = await SelectLoggableItem();

        // The alert shows only when an item was actually chosen and the support check said no. A
        // cancelled selector shows nothing.
        if (pidSelected && !IsPidSupported)
        {
            await dialogService.DisplayOKAlert("Configuration Needed", "Please select another item");
        }
    }

    [RelayCommand]
    [MethodImpl(MethodImplOptions.NoInlining)]
    async Task Cancel()
    {
        userCanceled = true;
        // With no handler attached the event yields null, and the completed task lets the command
        // finish at once.
        await (CloseRequested?.Invoke(sender: this, EventArgs.Empty) ?? Task.CompletedTask);
    }

    [RelayCommand]
    [MethodImpl(MethodImplOptions.NoInlining)]
    async Task OK()
    {
        await (CloseRequested?.Invoke(sender: this, EventArgs.Empty) ?? Task.CompletedTask);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private async Task<bool> SelectLoggableItem()
    {
        // Stops a second selector from opening while one is already shown. The overlapping call
        // reports no selection.
        if (isSelectingLoggableItems)
        {
            return false;
        }

        // Set before the dialog opens, so even a cancelled selection counts as a change.
        changesMade = true;
        isSelectingLoggableItems = true;

        try
        {
            ILoggableItemSelectionResult result = await dialogService.DisplayLoggableItemSelector(true, LoggableItemSelectionOptions.Default, item => item.PID == configuredLoggableItem.PID);
            if (!result.ShouldApplyChanges || result.SelectedItem is null)
            {
                return false;
            }

            ConfiguredLoggableItem = result.SelectedItem;

            // Runs after ConfiguredLoggableItem is replaced but before ApplyChanges updates the
            // dashboard item. Subclasses therefore compare the new item with the one the gauge had
            // when the page opened.
            HandleNewPidSelected();

            // ConfigureAwait(true) resumes on the captured context, so the IsPidSupported notice
            // is raised there.
            IsPidSupported = await loggableItemSupportService.IsSupportedAsync(configuredLoggableItem).ConfigureAwait(true);

            return true;
        }
        finally
        {
            // Reset on every exit, including early returns and exceptions, so later selections are
            // not blocked.
            isSelectingLoggableItems = false;
        }
    }
}
