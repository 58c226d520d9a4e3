using System;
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
        PIDAlerts.ReplaceRange(alertMonitor.Alerts);
    }

    /// <summary>
    /// Built fresh on each read, so the PID selector always reflects the current unit system, with
    /// metric passed as true.
    /// </summary>
    private LoggableItemSelectionOptions LoggableItemSelectionOptions => new(unitSystemProvider.System == OBD2.Units.UnitSystem.Metric);

    [RelayCommand(FlowExceptionsToTaskScheduler = true, IncludeCancelCommand = false)]
    private async Task AddAsync()
    {
        // get a PID
        var result = await dialogService.DisplayPidListSelectorAsync(
            LoggableItemSelectionOptions,
            Strings.AlertsConfigurationViewModel.Title_SelectPid);

        if (result.Status == ResultStatus.Ok)
        {
            // get our PID from the payload
            var pid = result.Payload.SelectedPid;

            // create new object
            var item = new PIDAlertConfigurationItem(AlertsConfigurationService.MakeInitialAlertId(), pid);

            // add it
            alertMonitor.Add(item);

            // refresh our list
            PIDAlerts.ReplaceRange(alertMonitor.Alerts);
        }
    }

    /// <summary>
    /// A null parameter, which a binding can pass before an item exists, is ignored.
    /// </summary>
    [RelayCommand(FlowExceptionsToTaskScheduler = true, IncludeCancelCommand = false)]
    private async Task DeleteAsync(PIDAlertConfigurationItem item)
    {
        // no item?
        if (item is null)
        {
            return;
        }

        // delete alert?
        bool wasDeleted = await dialogService.ConfirmAsync(
            Strings.AlertsConfigurationViewModel.Title_DeleteAlert,
            string.Format(Strings.AlertsConfigurationViewModel.Prompt_DeleteAlert, item.Pid.Label),
            Strings.Label.Default_Cancel,
            Strings.Label.Default_OK);

        // Removing happens only after the user confirms. Cancel leaves both the monitor and the
        // list unchanged.
        if (wasDeleted)
        {
            // delete alert
            alertMonitor.Remove(item);

            // refresh our list
            PIDAlerts.ReplaceRange(alertMonitor.Alerts);
        }
    }

    /// <summary>
    /// Nothing happens if the dialog is cancelled or returns the same PID.
    /// </summary>
    [RelayCommand(FlowExceptionsToTaskScheduler = true, IncludeCancelCommand = false)]
    private async Task SelectPidAsync(PIDAlertConfigurationItem item)
    {
        // get a PID
        var result = await dialogService.DisplayPidListSelectorAsync(
            LoggableItemSelectionOptions,
            Strings.AlertsConfigurationViewModel.Title_ChangeAlertPid,
            preselectedItem: item.Pid);

        if (result.Status == ResultStatus.Ok)
        {
            // get our PID
            var pid = result.Payload.SelectedPid;

            // only change if our pid has changed
            if (pid.Equals(item.Pid))
            {
                return;
            }

            // set the transient unit
            if (item.Pid.Units != pid.Units)
            {
                // When the new PID uses different units from the old one, it carries the old units
                // as transient metric units.
                pid.SetTransientMetricUnits(item.Pid.Units);
            }

            // set the new PID
            item.Pid = pid;
            // The alert is disabled after a PID change, so its thresholds are not applied until it
            // is enabled again.
            item.Enabled = false;

            // UpdateAsync may throw when the current min or max does not fit the new PID. The
            // message is shown to the user, and the item keeps the new PID and stays disabled.
            try
            {
                // we are in the middle of configuring an alert and we must do this
                await alertMonitor.UpdateAsync(item);
            }
            catch (Exception ex)
            {
                // something wrong with the min/max values
                await errorService.NotifyErrorAsync(ex.Message);
            }
        }
    }
}
