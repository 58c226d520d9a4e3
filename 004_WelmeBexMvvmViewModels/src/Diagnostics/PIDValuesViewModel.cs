/*
 * Runs the live PID values page. Rows loaded from a configuration file are shown. While the page
 * is visible and the scan tool is connected, the PID monitor polls their PIDs, and each completed
 * frame writes a formatted value and running statistics into the matching row. Rows are found by
 * PID through a dictionary built from Items on first appearance and rebuilt after a selection or
 * reset; until it exists, frames are ignored. Selecting, deleting or resetting rows updates Items,
 * the saved configuration and the monitor's selected PIDs, then raises RequiredPIDsChanged, and
 * the configuration list and Items hold the same row objects.
 */
using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Primitives;
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.Core;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Services;
using static WelmeBex.Resources.AppResources;
using Strings = WelmeBex.Resources.General.Strings;

namespace WelmeBex.Mvvm.ViewModels.Diagnostics;

public partial class PIDValuesViewModel : ObservableViewModel, ILifecycleResponder, IReadPIDs
{
    private readonly WelmeBex.OBD2.ScanTool                     scantool;
    private readonly IPIDMonitor                              pidMonitor;
    private readonly IVehicleManagementService                vehicleManagementService;
    private readonly IPIDStatisticsCalculator                 pidStatisticsCalculator;
    private readonly IErrorService                            errorService;
    private readonly IDialogService                           dialogService;
    private readonly IFilePathService                         filePathService;
    private readonly IDeviceDisplayService                    deviceDisplayService;
    private          PidValuesConfiguration                   configuration;
    /// <summary>
    /// Null until the first createRows. It is keyed by PID, so each row's PID must be unique, as
    /// ToDictionary throws on a duplicate key.
    /// </summary>
    private          Dictionary<WelmeBex.OBD2.Parameters.PID, PIDValueRow> rowByPid;
    /// <summary>
    /// Stops a second selector from opening while one is still awaited.
    /// </summary>
    private          bool                                     isSelectingLoggableItems;
    private          bool                                     rowsEdited;
    private          bool                                     isConnected;
    private          bool                                     isEditEnabled;

    public PIDValuesViewModel
        (WelmeBex.OBD2.ScanTool scantool, IPIDMonitor pidMonitor, IVehicleManagementService vehicleManagementService,
         IPIDStatisticsCalculator pidStatisticsCalculator, IErrorService errorService, IDialogService dialogService,
         IFilePathService filePathService, IDeviceDisplayService deviceDisplayService)
    {
        this.scantool                 = scantool;
        this.pidMonitor               = pidMonitor;
        this.vehicleManagementService = vehicleManagementService;
        this.pidStatisticsCalculator  = pidStatisticsCalculator;
        this.errorService             = errorService;
        this.dialogService            = dialogService;
        this.filePathService          = filePathService;
        this.deviceDisplayService     = deviceDisplayService;
        // The rows chosen before, kept in the configuration file, show again.
        configuration                 = new PidValuesConfiguration { PIDValueRows = [.. PidValuesConfiguration.LoadItems(filePathService.PidValuesConfigurationFilePath).Select(newRow)] };
        Items.AddRange(configuration.PIDValueRows);
        // The handler stays attached for the view model's whole life, not per appearance; frames
        // arriving before rows are indexed are dropped by the null check on rowByPid.
        pidMonitor.PIDFrameCompleted += PidMonitor_PIDFrameCompleted;
    }

    /// <summary>
    /// Polls the rows' PIDs, with their statistics, while the page is shown and connected.
    /// </summary>
    public Task OnPageAppearingAsync()
    {
        // Connection state is read only here, so IsConnected changes only when the page appears
        // again.
        IsConnected = scantool.IsConnected;
        pidStatisticsCalculator.Start();
        startUpdates();
        return Task.CompletedTask;
    }

    public Task OnPageDisappearingAsync()
    {
        stopUpdates();
        return Task.CompletedTask;
    }

    public Task OnPageLoadedAsync() => Task.CompletedTask;

    public Task OnPageUnloadedAsync() => Task.CompletedTask;

    /// <summary>
    /// Once a frame of values is read, each row's PID shows its new value with its minimum, mean
    /// and maximum so far.
    /// </summary>
    private void PidMonitor_PIDFrameCompleted(object? sender, PIDFrameCompletedEventArgs e)
    {
        // Only PIDResponse entries are used; any other response type in the frame is skipped.
        foreach (PIDResponse response in e.Responses.OfType<PIDResponse>())
        {
            // Comparing with true also covers a null rowByPid, which yields null and so skips the
            // response.
            if (rowByPid?.TryGetValue(response.PID, out PIDValueRow? row) == true)
            {
                // The PID's decimal count builds the format; e.g. two places gives F2, so 7.5
                // shows as 7.50.
                row.Value = response.Value.ToString("F" + response.PID.NumberOfDecimalPlaces);
                setRowStatistics(row, response.PID, pidStatisticsCalculator.GetStatistics(response.PID));
            }
        }
    }

    public event EventHandler? RequiredPIDsChanged;

    public ObservableRangeCollection<PIDValueRow> Items { get; } = new ObservableRangeCollection<PIDValueRow>();

    /// <summary>
    /// Every row in Items counts, including rows a selection disconnected but did not delete.
    /// </summary>
    public PID[] RequiredPIDs
        => Items.Select(row => row.Item.PID).ToArray();

    public bool IsConnected
    {
        get => isConnected;
        private set => SetProperty(ref isConnected, value);
    }

    public bool IsEditEnabled
    {
        get => isEditEnabled;
        // Each row's Delete shows while Edit is on, as its CanEdit allows.
        private set { if (SetProperty(ref isEditEnabled, value)) foreach (var row in Items) row.IsPageInEditMode = value; }
    }

    [RelayCommand]
    private void ToggleEdit()
        => IsEditEnabled = !IsEditEnabled;

    private void startUpdates()
    {
        if (rowByPid == null)
        {
            createRows();
        }

        if (IsConnected)
        {
            // Started without awaiting, with this as the IReadPIDs the monitor works with; when
            // not connected nothing is polled, though rows are still indexed.
            _ = pidMonitor.StartAsync(PollingMode.RealTimeCollection, this);
        }
    }

    /// <summary>
    /// Blocks the calling thread until the monitor has stopped.
    /// </summary>
    private void stopUpdates()
        => pidMonitor.StopAsync(this).GetAwaiter().GetResult();

    private void createRows()
    {
        // A call made while busy returns at once and leaves rowByPid as it was.
        if (IsBusy)
        {
            return;
        }

        IsBusy = true;
        try
        {
            // Rebuilt from scratch each call, so rows added since the last call are indexed.
            rowByPid = Items.ToDictionary(row => row.Item.PID);
            foreach (var (pid, row) in rowByPid)
            {
                var statistics = pidStatisticsCalculator.GetStatistics(pid);
                setRowStatistics(row, pid, statistics);
            }
        }
        finally
        {
            IsBusy = false;
        }
    }

    private void setRowStatistics(PIDValueRow row, PID pid, PIDStatistics? statistics)
    {
        // With no statistics for a PID, the row keeps whatever Min, Max and Mean it showed.
        if (statistics is not null)
        {
            row.Min  = statistics.FormatMinimum();
            row.Max  = statistics.FormatMaximum();
            row.Mean = statistics.FormatMean();
        }
    }

    private void notifyConfigurationChanged()
        => RequiredPIDsChanged?.Invoke(this, EventArgs.Empty);

    #region Commands

    [RelayCommand]
    private async Task selectPidsAsync()
    {
        if (isSelectingLoggableItems)
        {
            return;
        }

        isSelectingLoggableItems = true;
        try
        {
            // An item counts as already chosen only when a connected row holds that very item by
            // reference, so disconnected rows show unticked.
            var result = await dialogService.DisplayLoggableItemSelector(false, LoggableItemSelectionOptions.Default, item => Items.Any(row => row.IsConnected && ReferenceEquals(row.Item, item)));

            // A null result or one whose changes are not to be applied leaves the rows unchanged.
            if (result?.ShouldApplyChanges == true)
            {
                // Deselected rows are disconnected, not removed. E.g. with rows A and B and a
                // selection of B and C, A is disconnected, B stays connected, C gets a new row,
                // and only B and C are saved.
                Items
                   .Where(row => result.SelectedItems.Count(item => ReferenceEquals(item, row.Item)) == 0)
                   .ToList()
                   .ForEach(row => row.IsConnected = false);
                // A row whose item is chosen again is connected again, so Select PIDs ticks it next time.
                Items.Where(row => result.SelectedItems.Any(item => ReferenceEquals(item, row.Item))).ToList().ForEach(row => row.IsConnected = true);

                // Chosen items that no row holds, again by reference, get a new row through
                // newRow.
                result.SelectedItems
                      .Where(item => Items.Count(row => ReferenceEquals(row.Item, item)) == 0)
                      .Select(newRow)
                      .ToList()
                      .ForEach(row => Items.Add(row));

                // The new rows take their statistics, and the monitor polls their PIDs; they are the
                // monitor's chosen PIDs, which a log records.
                createRows();
                // Clear then AddRange replaces the monitor's list rather than merging into it.
                pidMonitor.Options.SelectedPids.Clear();
                pidMonitor.Options.SelectedPids.AddRange(result.SelectedItems.Select(item => item.PID));
                // The rows of the items chosen are saved, to show again and be logged from the next start.
                configuration.PIDValueRows = [.. Items.Where(row => result.SelectedItems.Contains(row.Item))];
                configuration.Save(filePathService.PidValuesConfigurationFilePath);
                notifyConfigurationChanged();
            }
        }
        finally
        {
            // Reset in finally, so an exception from the dialog or the save does not lock the
            // command.
            isSelectingLoggableItems = false;
        }
    }

    #endregion

    /// <summary>
    /// A row of the item, named with its unit in the scan tool's unit system.
    /// </summary>
    private PIDValueRow newRow(LoggableItem item)
        => new PIDValueRow
           {
               Name        = item.Title + " (" + item.PID.Converter?.UnitNames(scantool.UnitSystem)[0] + ")",
               Item        = item,
               IsConnected = true,
               // A row added while Edit is on shows its Delete too.
               IsPageInEditMode = IsEditEnabled
           };

    [RelayCommand]
    private async Task resetMinAverageMax()
    {
        var result = await dialogService.DisplayOKCancelAlert(Strings.PleaseConfirmCaption,
                                                            AllMinMaxAverageValuesWillBeReset);

        // On Cancel, statistics and rows stay untouched.
        if (result)
        {
            pidStatisticsCalculator.ResetStatistics();
            // Rows are reindexed and reread from the freshly reset calculator.
            createRows();
            if (configuration.PIDValueRows is not null)
            {
                // Only rows in the saved configuration are blanked; a row in Items but not saved
                // keeps its strings unless createRows just gave it new ones.
                foreach (var row in configuration.PIDValueRows)
                {
                    row.Min  = String.Empty;
                    row.Max  = String.Empty;
                    row.Mean = String.Empty;
                }
            }

            await dialogService.DisplayOKAlert(Strings.ResetMinMaxText,
                                                  MinAverageAndMaxValuesReset);
        }
    }

    [RelayCommand]
    private async Task deleteRowAsync(PIDValueRow row)
    {
        var result = await dialogService.DisplayYesNoAlert(Strings.PleaseConfirmCaption,
                                                            WouldYouLikeToDeleteThisPIDValue);

        // Answering No leaves the rows, file and monitor as they were.
        if (result)
        {
            // Removing a row changes RequiredPIDs, so notifyConfigurationChanged is called here.
            Items.Remove(row);
            // The row is found here because the configuration list holds the same object that
            // Items held.
            configuration.PIDValueRows.Remove(row);
            configuration.Save(filePathService.PidValuesConfigurationFilePath);
            // A log records the rows still chosen, as after a restart.
            pidMonitor.Options.SelectedPids.Remove(row.Item.PID);
            notifyConfigurationChanged();
        }
    }
}
