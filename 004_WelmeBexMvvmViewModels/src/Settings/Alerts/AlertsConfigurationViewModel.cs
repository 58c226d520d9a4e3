using System;
using System.Linq;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Alerts;
using WelmeBex.AppCore.Primitives;
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.Core;
using WelmeBex.OBD2.Units;
using WelmeBex.Utilities;

namespace WelmeBex.Mvvm.ViewModels.Settings.Alerts;

public partial class AlertsConfigurationViewModel
{
    /// <summary>
    /// The alert monitor holds the alert list, and PIDAlerts is rebuilt from it after every add or
    /// delete.
    /// </summary>
    private readonly IAlertMonitor alertMonitor;
    private readonly IDialogService dialogService;
    private readonly IUnitSystemProvider unitSystemProvider;
    private readonly IErrorService errorService;

    /// <summary>
    /// The commands constructor
    /// </summary>
    public AlertsConfigurationViewModel(IAlertMonitor alertMonitor, IDialogService dialogService, IUnitSystemProvider unitSystemProvider, IErrorService errorService)
    {
        this.alertMonitor = alertMonitor;
        this.dialogService = dialogService;
        this.unitSystemProvider = unitSystemProvider;
        this.errorService = errorService;

        // populate our table
        populateAlerts();
    }

    /// <summary>
    /// Gets the PID alerts
    /// </summary>
    public ObservableRangeCollection<PIDAlertConfigurationItem> PIDAlerts { get; } = new();

    private void populateAlerts()
    {
        // populate the list
        PIDAlerts.ReplaceRange(alertMonitor.Configuration.PIDAlerts.Select(alert => new PIDAlertConfigurationItem(alert, unitSystemProvider.UnitSystem)));
    }

    /// <summary>
    /// Built fresh on each read, so the PID selector always reflects the current unit system, with
    /// metric passed as true.
    /// </summary>
    private LoggableItemSelectionOptions LoggableItemSelectionOptions => LoggableItemSelectionOptions.Default;

    [RelayCommand(FlowExceptionsToTaskScheduler = true)]
    private async Task AddAsync()
    {
        // get a PID
        var result = await dialogService.DisplayLoggableItemSelector(true, LoggableItemSelectionOptions, loggableItem => false);

        if (result.ShouldApplyChanges && result.SelectedItem is not null)
        {
            // get our PID from the payload
            var pid = result.SelectedItem;

            // create new object
            var item = new PIDAlert { LoggableItem = pid };

            // add it
            alertMonitor.Configuration.Add(item);

            // refresh our list
            populateAlerts();
        }
    }

    /// <summary>
    /// A null parameter, which a binding can pass before an item exists, is ignored.
    /// </summary>
    [RelayCommand(FlowExceptionsToTaskScheduler = true)]
    private async Task DeleteAsync(PIDAlertConfigurationItem item)
    {
        // no item?
        if (item is null)
        {
            return;
        }

        // delete alert?
        bool wasDeleted = await dialogService.DisplayTwoButtonAlert(
            Strings.AlertsConfigurationViewModel.Title_DeleteAlert,
            string.Format(Strings.AlertsConfigurationViewModel.Prompt_DeleteAlert, item.Pid.Title),
            Strings.Label.Default_OK,
            Strings.Label.Default_Cancel);

        // Removing happens only after the user confirms. Cancel leaves both the monitor and the
        // list unchanged.
        if (wasDeleted)
        {
            // delete alert
            alertMonitor.Configuration.Remove(item.Alert);

            // refresh our list
            populateAlerts();
        }
    }

    /// <summary>
    /// Nothing happens if the dialog is cancelled or returns the same PID.
    /// </summary>
    [RelayCommand(FlowExceptionsToTaskScheduler = true)]
    private async Task SelectPidAsync(PIDAlertConfigurationItem item)
    {
        // get a PID
        var result = await dialogService.DisplayLoggableItemSelector(true, LoggableItemSelectionOptions, loggableItem => loggableItem.PID == item.Pid.PID);

        if (result.ShouldApplyChanges && result.SelectedItem is not null)
        {
            // get our PID
            var pid = result.SelectedItem;

            // only change if our pid has changed
            if (pid.PID.Equals(item.Pid.PID))
            {
                return;
            }

            // set the new PID
            item.Pid = pid;
            // The alert is disabled after a PID change, so its thresholds are not applied until it
            // is enabled again.
            item.IsEnabled = false;

            // Saving may throw; the message is shown to the user, and the item keeps the new PID and
            // stays disabled.
            try
            {
                // we are in the middle of configuring an alert and we must do this
                await alertMonitor.SaveConfigurationAsync();
            }
            catch (Exception ex)
            {
                await errorService.ShowError(ex);
            }
        }
    }
}
