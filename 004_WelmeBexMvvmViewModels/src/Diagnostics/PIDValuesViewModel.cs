using System.Collections.Specialized;
using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Primitives;
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.Core;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.OBD2.Extensions;
using WelmeBex.OBD2.Parameters;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Services;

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
    private          Dictionary<WelmeBex.OBD2.Parameters.PID, PIDValueRow> rowByPid;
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
        Items.CollectionChanged      += ItemsOnCollectionChanged;
    }

    public event EventHandler? RequiredPIDsChanged;

    public ObservableRangeCollection<PIDValueRow> Items { get; } = new ObservableRangeCollection<PIDValueRow>();

    public PID[] RequiredPIDs
        => Items.Select(row => row.Item.PID).ToArray();

    public bool IsConnected
    {
        get => isConnected;
        private set => Set(ref isConnected, value);
    }

    public bool IsEditEnabled
    {
        get => isEditEnabled;
        private set => Set(ref isEditEnabled, value);
    }

    [RelayCommand]
    private void ToggleEdit()
        => IsEditEnabled = !IsEditEnabled;

    /// <summary>
    /// Row statistics are built only on the first start; later starts reuse rowByPid and just
    /// resume the monitor, and polling starts only while connected.
    /// </summary>
    private void startUpdates()
    {
        if (rowByPid == null)
        {
            createRows();
        }

        if (IsConnected)
        {
            pidMonitor.Start();
        }
    }

    private void stopUpdates()
        => pidMonitor.Stop();

    /// <summary>
    /// Skipped while busy, so a call made during a build leaves rowByPid as it was. The dictionary
    /// is keyed by PID, so two rows with the same PID make ToDictionary throw.
    /// </summary>
    private void createRows()
    {
        if (IsBusy)
        {
            return;
        }

        using (BusyStateOf(this))
        {
            // This holds only the rows present now; rows added afterwards are absent until
            // createRows runs again.
            rowByPid = Items.ToDictionary(row => row.Item.PID);
            foreach (var (pid, row) in rowByPid)
            {
                var statistics = pidStatisticsCalculator.GetStatistics(pid);
                setRowStatistics(row, pid, statistics);
            }
        }
    }

    /// <summary>
    /// A null statistics value leaves the row's previous Min, Max and Mean as they were.
    /// </summary>
    private void setRowStatistics(PIDValueRow row, PID pid, PIDStatistics? statistics)
    {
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

        // The flag stays set until the dialog finishes, so a second tap during selection returns
        // at once instead of opening another dialog.
        using (LifetimeOf(newValue: true, _ => isSelectingLoggableItems = _))
        {
            var result = await dialogService.SelectLoggableItemsAsync();

            // A null result or any response other than okay leaves the rows unchanged.
            if (result?.Response is MessageDialogResponse.okay)
            {
                // Rows whose item was deselected are not removed; they stay listed and are only
                // marked as disconnected.
                Items
                   .Where(row => result.Selected.Count(item => ReferenceEquals(item, row.Item)).IsZero())
                   .ToList()
                   .ForEach(row => row.IsConnected = false);

                // Items are matched by reference, not by PID, so only selected items without a row
                // get a new one, added one at a time so each raises CollectionChanged.
                result.Selected
                      .Where(item => Items.Count(row => ReferenceEquals(row.Item, item)).IsZero())
                      .Select(item => new PIDValueRow
                                      {
                                          Name        = item.PID.GetParameterDescription() + " (" + item.PID.GetUnit() + ")",
                                          Item        = item,
                                          IsConnected = true
                                      })
                      .ToList()
                      .ForEach(row => Items.Add(row));
            }
        }
    }

    #endregion

    [RelayCommand]
    private async Task resetMinAverageMax()
    {
        var result = await dialogService.DisplayPromptAsync(Resources.GetLocalizedString("Confirm"),
                                                            Resources.GetLocalizedString("AllMinMaxAverageValuesWillBeReset"),
                                                            Resources.GetLocalizedString("Okay"),
                                                            Resources.GetLocalizedString("Cancel"));

        if (result)
        {
            pidStatisticsCalculator.ResetStatistics();
            // Rebuilding right after the reset reloads statistics from the calculator; rows with
            // no statistics keep their old text until the loop below clears them.
            createRows();
            // The configuration rows are cleared separately because they can differ from Items;
            // this dereferences configuration, so it must be assigned before the command runs.
            if (configuration.PIDValueRows is not null)
            {
                foreach (var row in configuration.PIDValueRows)
                {
                    row.Min  = String.Empty;
                    row.Max  = String.Empty;
                    row.Mean = String.Empty;
                }
            }

            await dialogService.DisplayAlertAsync(Resources.GetLocalizedString("ResetMinMaxAverage"),
                                                  Resources.GetLocalizedString("MinAverageAndMaxValuesReset"),
                                                  Resources.GetLocalizedString("Okay"));
        }
    }

    [RelayCommand]
    private async Task deleteRowAsync(PIDValueRow row)
    {
        var result = await dialogService.DisplayPromptAsync(Resources.GetLocalizedString("Confirm"),
                                                            Resources.GetLocalizedString("WouldYouLikeToDeleteThisPIDValue"),
                                                            Resources.GetLocalizedString("Yes"),
                                                            Resources.GetLocalizedString("No"));

        if (result)
        {
            // Removing a row changes RequiredPIDs, but notifyConfigurationChanged is not called
            // here.
            Items.Remove(row);
        }
    }

    /// <summary>
    /// Reset is skipped; every other change sets the timeout from the new count. For example, 4
    /// rows give 140 ms and 0 rows give zero.
    /// </summary>
    private void ItemsOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        if (e.Action != NotifyCollectionChangedAction.Reset)
        {
            // The timeout grows by 35 ms per row.
            scantool.DefaultTimeout = TimeSpan.FromMilliseconds(Items.Count * 35);
        }
    }
}
