/*
 * Fills the detail view for one saved quarter-mile result and lets the user share it. SetResults
 * copies the result's date, distance intervals and speed splits into bindable text rows. The
 * result is also kept so that the Share command can write it to a file, show the share dialog and
 * then delete that file. SetResults does not clear the collections, so each call adds rows after
 * the ones already there.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using WelmeBex.AppCore.Services;
using CommunityToolkit.Mvvm.Input;
using WelmeBex.OBD2.Units;
using WelmeBex.Utilities.Performance;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Resources;
using WelmeBex.Utilities.Services;

namespace WelmeBex.Mvvm.ViewModels.Performance;

public partial class QuarterMileDetailsViewModel : CommunityToolkit.Mvvm.ComponentModel.ObservableObject
{
    private readonly IAppInformationService appInformationService;
    private readonly IVehicleManagementService vehicleManagementService;
    private readonly IDialogService dialogService;
    private readonly IDirectoryService directoryService;
    private readonly IErrorService errorService;

    /// <summary>
    /// Set only by SetResults; the Share command reads it.
    /// </summary>
    private QuarterMileResults results;


    public QuarterMileDetailsViewModel(IAppInformationService appInformationService,
        IVehicleManagementService vehicleManagementService, IDialogService dialogService,
        IDirectoryService directoryService, IErrorService errorService)
    {
        this.appInformationService = appInformationService;
        this.vehicleManagementService = vehicleManagementService;
        this.dialogService = dialogService;
        this.directoryService = directoryService;
        this.errorService = errorService;

        DistanceIntervals = [];
        SpeedSplits = [];
    }

    #region Bindable
    public string Date { get; private set; }

    public ObservableCollection<DistanceInterval> DistanceIntervals { get; }

    public ObservableCollection<SpeedSplit> SpeedSplits { get; }
    #endregion //Bindable

    public void SetResults(QuarterMileResults quarterMileResults)
    {
        results = quarterMileResults;

        // Uses the default ToString of Created, so the date text follows the current culture's
        // format.
        Date = results.Created.ToString();
        OnPropertyChanged(nameof(Date));

        foreach (var distance in results.Distances)
        {
            // IsMeters is true only for metric results whose run length is EighthMile or
            // QuarterMile. A metric run of any other length, or any imperial run, gives false.
            DistanceInterval distanceIntervalToAdd = new DistanceInterval
            {
                IsMeters = results.IsMetricResults &&
                           (results.LengthOfRun == QuarterMileRunLength.EighthMile ||
                            results.LengthOfRun == QuarterMileRunLength.QuarterMile),
                Name = distance.Name,
                Time = string.Format(DistanceInterval.TimeFormatString, distance.Time),
                Dates = string.Format(DistanceInterval.DateTimeFormatString,
                    distance.StartDateTime, distance.EndDateTime)
            };

            DistanceIntervals.Add(distanceIntervalToAdd);
        }

        foreach (var split in results.Splits)
        {
            // The unit text comes from the result's own IsMetricResults flag and not from the
            // current settings. The speed is followed by a space and then the unit string.
            SpeedSplit splitToAdd = new SpeedSplit
            {
                Speed = string.Format("{0} {1}", split.Speed,
                    results.IsMetricResults ?
                        StringConstants.SpeedUnitStringMetric :
                        StringConstants.SpeedUnitStringImperial),
                Time = string.Format(DistanceInterval.TimeFormatString, split.Time)
            };

            SpeedSplits.Add(splitToAdd);
        }

        // Only the final split is flagged, so IsNotLast is false for that one row alone. An empty
        // list skips this step.
        if (SpeedSplits.Count > 0)
        {
            SpeedSplits[SpeedSplits.Count - 1].IsLast = true;
        }
    }

    #region RelayCommands
    /// <summary>
    /// The file is saved, the share dialog is awaited, and only after the dialog returns is the
    /// file deleted from the temporary directory.
    /// </summary>
    [RelayCommand]
    private async Task Share()
    {
        string fileName = await directoryService.SaveQuarterMileRunAsync(results);

        await dialogService.DisplayFileShareDialog("Quarter Mile results", fileName);
        directoryService.DeleteFileFromTemporaryDirectory(fileName);
    }
    #endregion //RelayCommands
}

/// <summary>
/// One display row for a speed split. IsLast is set only by SetResults, and IsNotLast is simply its
/// inverse.
/// </summary>
public class SpeedSplit
{
    public string Speed { get; init; }

    public string Time { get; init; }

    public bool IsLast { get; internal set; }

    public bool IsNotLast => !IsLast;

    public override string ToString() => $"{Speed}  {Time}";
}
