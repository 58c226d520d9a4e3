/*
 * Backs a settings page that lists user-defined PIDs grouped by "manufacturer/category" and offers
 * commands to edit, copy, delete, delete all, create, and import them from the built-in list or
 * from a file. Most commands follow the same order: stop the scan tool's monitoring and give up if
 * it refuses, change the shared UserPIDs.I store, rebuild PIDGroups from
 * UserPIDManager.UserDefinedPIDs, and save. Then, if the tool is open, they push
 * UserPIDs.I.CurrentPids to it and restart monitoring. Two flags backed by preferences control the
 * delete confirmation and the warning, and each setter writes the inverted value back.
 */
using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Services;
using WelmeBex.AppCore.Primitives;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Parameters;
using WelmeBex.Resources;
using AppResources = WelmeBex.Resources.AppResources;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Settings;

namespace WelmeBex.Mvvm.ViewModels.Settings;

public partial class UserDefinedPidsViewModel : ObservableViewModel, ILifecycleResponder
{
    private readonly ScanTool scanTool;
    private readonly INavigationService navigationService;
    private readonly IDialogService dialogService;
    private readonly IErrorService errorService;
    private readonly Preferences preferences;
    /// <summary>
    /// Starts empty, so CanDeleteAll is false until the first load assigns real groups.
    /// </summary>
    private IList<IGrouping<string, UserPIDRow>> pidGroups = [];

    /// <summary>
    /// If true, a confirmation dialog will be shown before deleting a PID
    /// </summary>
    private bool confirmDeletePid;

    /// <summary>
    /// If true, the warning message will be displayed
    /// </summary>
    private bool displayWarning;

    public UserDefinedPidsViewModel(
        ScanTool scanTool,
        INavigationService navigationService,
        IDialogService dialogService,
        IErrorService errorService,
        Preferences preferences)
    {
        this.scanTool = scanTool;
        this.navigationService = navigationService;
        this.dialogService = dialogService;
        this.errorService = errorService;
        this.preferences = preferences;

        // IsBusy is set and cleared within the constructor, around a load that runs synchronously.
        IsBusy = true;

        PIDGroups = LoadPIDGroups();

        // Assigning through the property instead of the field also writes the same inverted value
        // back to preferences.
        ConfirmDeletePID = !preferences.UserPidsSkipDeleteConfirmation;
        DisplayWarning = !preferences.HideUserPidsWarning;

        IsBusy = false;
    }

    /// <summary>
    /// Gets a value indicating whether this feature is supported on the current platform
    /// </summary>
    public virtual bool IsFeatureSupported => true;

    /// <summary>
    /// Gets a value indicating whether all user-defined PIDs can be deleted
    /// </summary>
    public bool CanDeleteAll => PIDGroups.Any();

    /// <summary>
    /// The user-defined PIDs, one group per manufacturer and category.
    /// </summary>
    public IList<IGrouping<string, UserPIDRow>> PIDGroups
    {
        get => pidGroups;
        private set
        {
            // LoadPIDGroups builds a new list on every call, so a reload always counts as a change
            // here.
            SetProperty(ref pidGroups, value);
            // CanDeleteAll is computed from PIDGroups, so it needs its own notification whenever
            // the groups are replaced.
            OnPropertyChanged(nameof(CanDeleteAll));
        }
    }

    /// <summary>
    /// If true, a confirmation dialog will be shown before deleting a PID
    /// </summary>
    public bool ConfirmDeletePID
    {
        // Setting it updates the field used by the delete commands and persists the inverted
        // value to preferences at once.
        get => this.confirmDeletePid;
        // This setter raises no property-changed notification, so only the field and the stored
        // preference change.
        set
        {
            this.confirmDeletePid = value;
            preferences.UserPidsSkipDeleteConfirmation = !value;
        }
    }

    /// <summary>
    /// If true, the warning message will be displayed
    /// </summary>
    public bool DisplayWarning
    {
        get => this.displayWarning;
        // Like ConfirmDeletePID, this stores the inverse, because the preference records hiding
        // rather than showing.
        set
        {
            this.displayWarning = value;
            preferences.HideUserPidsWarning = !value;
        }
    }

    /// <summary>
    /// Edits the PID at the specified row
    /// </summary>
    /// <param name="row">The row containing the PID</param>
    [RelayCommand]
    private async Task EditPid(UserPIDRow? row)
    {
        if (row is null)
        {
            return;
        }

        // The editor gets the row's current PID as an existing one and returns null if nothing is
        // to be saved.
        AdvancedUserPID? pid = await navigationService.Settings.OpenUserPIDEditorAsync(row.PID, isNewPid: false);

        if (pid is null)
        {
            return;
        }

        // Monitoring is stopped before the stored list changes; a false result means the command
        // must not go on.
        bool proceed = await scanTool.StopMonitoringAsync(this);
        if (proceed is false)
        {
            return;
        }

        // Current is swapped to the edited object, so it does not keep pointing at the replaced
        // one.
        if (row.PID.Equals(UserPIDs.I.Current))
        {
            UserPIDs.I.Current = pid;
        }

        // Finds the position of the original PID in the list that UserPIDs.I returns for it. For
        // example, with [A, B, C] and row.PID equal to B, the loop breaks at index 1, and B is
        // replaced by the edited PID.
        int index = 0;
        IList<AdvancedUserPID> parameters = UserPIDs.I[row.PID];
        foreach (AdvancedUserPID parameter in parameters)
        {
            if (parameter.Equals(row.PID))
            {
                break;
            }

            index++;
        }

        parameters[index] = pid;

        // The new group key lets an edit that changes manufacturer or category move the row to
        // another group.
        row.GroupName = $"{pid.Manufacturer}/{pid.Category}";
        // Passing null to OnPropertyChanged re-raises every property; the row holds the PID it was
        // made with, so the groups are made again from the edited PIDs.
        row.Refresh();
        PIDGroups = LoadPIDGroups();

        bool saved = UserPIDs.I.TrySaveToDisk();

        if (saved is false)
        {
            errorService.NotifyError(new Exception("The PID could not be edited"));
            return;
        }

        // Monitoring is stopped a second time before the updated PIDs are handed to the tool.
        proceed = await scanTool.StopMonitoringAsync(this);
        if (proceed is false)
        {
            return;
        }

        if (scanTool.IsOpen)
        {
            scanTool.SetPids(UserPIDs.I.CurrentPids);
            // This call is not awaited, so the command can finish before monitoring has restarted.
            scanTool.StartMonitoringAsync(this);
        }
    }

    /// <summary>
    /// Deletes the PID at the specified row
    /// </summary>
    /// <param name="row">The row containing the PID</param>
    [RelayCommand]
    private async Task DeletePid(UserPIDRow? row)
    {
        if (row is null)
        {
            return;
        }

        AdvancedUserPID pid = row.PID;

        // Reads the field that mirrors the preference, so unchecking the option skips the dialog.
        if (this.confirmDeletePid)
        {
            string warning = string.Format(
                AppResources.DeletePidWarning,
                pid.Name);

            // A "no" answer leaves both the store and the monitoring untouched.
            bool confirmed = await dialogService.DisplayYesNoAlert(
                AppResources.DeletePidTitle,
                warning);

            if (confirmed is false)
            {
                return;
            }
        }

        bool proceed = await scanTool.StopMonitoringAsync(this);
        if (proceed is false)
        {
            return;
        }

        // On failure the groups are not reloaded, so the list still shows the row.
        bool saved = UserPIDs.I.TryDelete(pid);
        if (saved is false)
        {
            errorService.NotifyError(new Exception("The PID could not be deleted"));
            return;
        }

        PIDGroups = LoadPIDGroups();

        proceed = await scanTool.StopMonitoringAsync(this);

        // Monitoring restarts only if the second stop succeeded and the tool is still open.
        if (proceed && scanTool.IsOpen)
        {
            scanTool.SetPids(UserPIDs.I.CurrentPids);
            await scanTool.StartMonitoringAsync(this);
        }
    }

    /// <summary>
    /// Copies the PID at the specified row
    /// </summary>
    /// <param name="row">The row containing the PID</param>
    [RelayCommand]
    private async Task CopyPid(UserPIDRow? row)
    {
        if (row is null)
        {
            return;
        }

        // The editor opens prefilled as a new PID, which gets its own id and is added when saved.
        await this.AddPid(await navigationService.Settings.OpenUserPIDEditorAsync(row.PID, isNewPid: true));
    }

    /// <summary>
    /// Deletes all user-defined PIDs
    /// </summary>
    [RelayCommand]
    private async Task DeleteAll()
    {
        // Uses the same confirmation flag as the single-row delete.
        if (this.confirmDeletePid)
        {
            bool confirmed = await this.dialogService
                .DisplayYesNoAlert(
                    AppResources
                        .DeleteAllPidsTitle,
                    AppResources
                        .DeleteAllPidsWarning);

            if (confirmed is false)
            {
                return;
            }
        }

        bool proceed = await this.scanTool.StopMonitoringAsync(this);
        if (proceed is false)
        {
            return;
        }

        bool saved = UserPIDs.I.TryDeleteAll();

        if (saved is false)
        {
            this.errorService.NotifyError(
                new Exception("All PIDs could not be deleted"));

            return;
        }

        this.PIDGroups = LoadPIDGroups();

        // proceed is always true at this point, so only IsOpen decides whether monitoring
        // restarts.
        if (proceed && this.scanTool.IsOpen)
        {
            this.scanTool.SetPids(UserPIDs.I.CurrentPids);
            // The restart is discarded rather than awaited.
            _ = this.scanTool.StartMonitoringAsync(this);
        }
    }

    /// <summary>
    /// Adds built-in PIDs to the user's existing list
    /// </summary>
    [RelayCommand]
    private async Task ImportBuiltInPids()
    {
        // Entries that are already AdvancedUserPID instances are filtered out below, so only name,
        // manufacturer and category entries are offered.
        IList<NameManufacturerCategory> allParameters
            = AdvancedUserPID.PredefinedPids;

        SingleOptionItem selectedManufacturerOption;

        try
        {
            // The options are the distinct, non-empty manufacturer names in sorted order. A null
            // result is turned into TaskCanceledException, so both ways of cancelling leave
            // through the catch below.
            selectedManufacturerOption = await this.dialogService
                .DisplaySingleOptionSelector(
                        AppResources.ChooseManufacturer,
                            allParameters
                                .Where(x =>
                                    !string.IsNullOrEmpty(x.Manufacturer))
                                .Select(x => x.Manufacturer)
                                .Distinct()
                                .OrderBy(x => x)
                                .Select(
                                    x => new SingleOptionItem(x)))
                ?? throw new TaskCanceledException();
        }
        catch (TaskCanceledException)
        {
            return;
        }

        // The selected option is matched by its ToString() text against each entry's manufacturer.
        NameManufacturerCategory[] pids = [.. allParameters
            .Where(x => !(x is AdvancedUserPID))
            .Where(x =>
                x.Manufacturer == selectedManufacturerOption.ToString())];

        // No eligible entries for that manufacturer: the user is told, and nothing is changed.
        if (pids.Length is 0)
        {
            await this.dialogService.DisplayOKAlert(
                AppResources.NoPids,
                string.Format(
                    AppResources
                        .NoPidsMessageListener,
                    selectedManufacturerOption));

            return;
        }

        MultipleOptionItem[] selectedPids;
        try
        {
            selectedPids = await this.dialogService
                .DisplayMultipleOptionSelector(
                            AppResources.ChoosePidsToImport,
                            pids
                                .Select(
                                    x =>
                                        new ValueMultipleOptionItem<NameManufacturerCategory>(
                                            x)).ToList());
        }
        catch (TaskCanceledException)
        {
            return;
        }

        // The dialog opens with an empty title, which is replaced just below.
        IProgressBarView progress = await this.dialogService.DisplayProgressBarDialog(string.Empty,
            AppResources.ImportingPidsMessageStart);
        double progressPercentage = 0;

        progress.UpdateTitle(
            AppResources.ImportingPidsHeader);

        foreach (NameManufacturerCategory pidName in selectedPids
                     .Cast<ValueMultipleOptionItem<NameManufacturerCategory>>()
                     .Select(x => x.Value))
        {
            // Progress grows by a fixed 1.15 per PID before each add, so three PIDs report 1.15,
            // 2.3 and 3.45.
            progress.UpdateProgress(progressPercentage += 1.15);
            progress.UpdateStatus(string.Format(
                AppResources
                    .ImportingPidsMessageUpdate,
                selectedManufacturerOption, pidName.Name));

            // GetPredefinedPid builds the full PID from the selected entry. Unlike AddPid,
            // monitoring is not stopped before these additions.
            UserPIDs.I.TryAdd(
                AdvancedUserPID.GetPredefinedPid(pidName),
                addCount: false);
        }

        // One save after the loop covers every PID added.
        UserPIDs.I.TrySaveToDisk();

        bool pMonitor = await this.scanTool.StopMonitoringAsync(this);

        if (pMonitor && this.scanTool.IsOpen)
        {
            this.scanTool.SetPids(UserPIDs.I.CurrentPids);

            await this.scanTool.StartMonitoringAsync(this);
        }

        // Groups are rebuilt after monitoring restarts, and the progress dialog stays open until
        // then.
        this.PIDGroups = LoadPIDGroups();

        await progress.CloseAsync();
        await this.dialogService.DisplayOKAlert(
            AppResources.ImportingPidsComplete,
            AppResources.ImportingPidsCompleteText);
    }

    /// <summary>
    /// Imports PIDs from a file
    /// </summary>
    [RelayCommand]
    private async Task ImportFromFile()
    {
        IFileResult? result;

        try
        {
            // The picker may signal cancellation either by throwing or by returning null, and both
            // paths return.
            result = await this.dialogService.DisplaySingleFilePicker(AppResources.ImportPidFromFile, PickerFileType.Any);
        }
        catch (TaskCanceledException)
        {
            return;
        }

        if (result is null)
        {
            return;
        }

        IList<AdvancedUserPID>? pids;

        // The stream is closed once parsing finishes, before any PID is added.
        await using (Stream stream = File.OpenRead(result.FullPath))
        {
            pids = await UserPIDs.I.TryReadPidsAsync(stream);
        }

        // A file that cannot be parsed and a file with no PIDs both get the same error alert.
        if (pids is null || pids.Count is 0)
        {
            await this.dialogService.DisplayOKAlert(
                AppResources.PidsFileImportError,
                AppResources
                    .PidsFileImportErrorMessage);

            return;
        }

        MultipleOptionItem[] selectedPids;
        try
        {
            selectedPids = await this.dialogService
                .DisplayMultipleOptionSelector(
                            AppResources.ChoosePidsToImport,
                            pids
                                .Select(
                                    x =>
                                        new ValueMultipleOptionItem<AdvancedUserPID>(
                                            x)).ToList());
        }
        catch (TaskCanceledException)
        {
            return;
        }

        IProgressBarView progress = await this.dialogService.DisplayProgressBarDialog(string.Empty,
            AppResources.ImportingPidsMessageStart);
        double progressPercentage = 0;

        progress.UpdateTitle(
            AppResources.ImportingPidsHeader);

        // Mirrors the built-in import, but the PIDs come straight from the file, and the status
        // text shows each PID's own manufacturer.
        foreach (AdvancedUserPID pid in selectedPids
                     .Cast<ValueMultipleOptionItem<AdvancedUserPID>>()
                     .Select(x => x.Value))
        {
            progress.UpdateProgress(progressPercentage += 1.15);
            progress.UpdateStatus(string.Format(
                AppResources
                    .ImportingPidsMessageUpdate,
                pid.Manufacturer, pid.Name));

            UserPIDs.I.TryAdd(pid, addCount: false);
        }

        UserPIDs.I.TrySaveToDisk();

        bool pMonitor = await this.scanTool.StopMonitoringAsync(this);

        if (pMonitor && this.scanTool.IsOpen)
        {
            this.scanTool.SetPids(UserPIDs.I.CurrentPids);

            await this.scanTool.StartMonitoringAsync(this);
        }

        this.PIDGroups = LoadPIDGroups();

        await progress.CloseAsync();
        await this.dialogService.DisplayOKAlert(
            AppResources.ImportingPidsComplete,
            AppResources.ImportingPidsCompleteText);
    }

    /// <summary>
    /// Creates a new user-defined PID
    /// </summary>
    [RelayCommand]
    private async Task CreateNewPid()
    {
        AdvancedUserPID? pid;

        try
        {
            // The editor starts from a template with the localized default name and an empty
            // manufacturer and category.
            pid = await this.navigationService.Settings
                .OpenUserPIDEditorAsync(NewPid(AppResources.NewPidName, string.Empty, string.Empty), isNewPid: true);
        }
        catch (TaskCanceledException)
        {
            return;
        }

        // New PIDs are saved without a backup, while CopyPid keeps AddPid's default of true.
        await this.AddPid(pid, createBackup: false);
    }

    /// <summary>
    /// Shows the menu of additional actions
    /// </summary>
    [RelayCommand]
    private async Task ShowMenu()
    {
        // Passing null for the destructive button hides "delete all" when there is nothing to
        // delete. The other buttons map in order to indexes 0, 1 and 2 below.
        ActionSheetResult result = await this.dialogService.DisplayActionSheet(null, WelmeBex.Resources.General.Strings.CancelText, CanDeleteAll ? AppResources.DeleteAllPidsTitle : null,
            AppResources.CreateNewPid, AppResources.ChoosePidsToImport, AppResources.ImportPidFromFile);

        if (result.SelectedDestruction)
        {
            await this.DeleteAll();
        }
        else if (!result.SelectedCancel)
        {
            // Any other index completes without doing anything.
            await (result.SelectedButtonIndex switch { 0 => this.CreateNewPid(), 1 => this.ImportBuiltInPids(), 2 => this.ImportFromFile(), _ => Task.CompletedTask });
        }
    }

    /// <summary>
    /// Shared by CopyPid and CreateNewPid. A null PID means the editor was closed without saving,
    /// so nothing happens.
    /// </summary>
    private async Task AddPid(AdvancedUserPID? pid, bool createBackup = true)
    {
        if (pid is null)
        {
            return;
        }

        bool proceed = await this.scanTool.StopMonitoringAsync(this);
        if (proceed is false)
        {
            return;
        }

        bool success = UserPIDs.I.TryAdd(pid);
        if (success is false)
        {
            this.errorService
                .NotifyError(new Exception("The PID could not be created"));

            return;
        }

        // The order here is: stop, add, stop again, restart, rebuild groups, then save with the
        // requested backup setting.
        proceed = await this.scanTool.StopMonitoringAsync(this);

        if (proceed && this.scanTool.IsOpen)
        {
            this.scanTool.SetPids(UserPIDs.I.CurrentPids);
            await this.scanTool.StartMonitoringAsync(this);
        }

        this.PIDGroups = LoadPIDGroups();

        UserPIDs.I.TrySaveToDisk(createBackup);
    }

    /// <summary>
    /// A PID to start the editor with: mode 01, PID 00 and the first data byte as its value.
    /// </summary>
    private static AdvancedUserPID NewPid(string name, string manufacturer, string category)
        => new(name, string.Empty, category, manufacturer, string.Empty, "01", "00", "A", string.Empty, string.Empty, 1, 0, new Bounds(0, 255), 0, UpdatePriority.Medium, null);

    /// <summary>
    /// Only AdvancedUserPID entries become rows. Rows are sorted by name before grouping, so that
    /// order carries into each group, and the groups are then sorted by key. For example, "Rpm" and
    /// "Boost" under M1/Engine and "Temp" under M2/Oil give "M1/Engine": [Boost, Rpm], then
    /// "M2/Oil": [Temp]. An empty manufacturer yields a key such as "/Engine".
    /// </summary>
    private static IList<IGrouping<string, UserPIDRow>> LoadPIDGroups()
        => [.. UserPIDManager.UserDefinedPIDs.OfType<AdvancedUserPID>()
            .Select(pid => new UserPIDRow(pid) { GroupName = $"{pid.Manufacturer}/{pid.Category}" })
            .OrderBy(row => row.Name)
            .GroupBy(row => row.GroupName)
            .OrderBy(group => group.Key)];

    public Task OnPageAppearingAsync()
    {
        // Reloading each time the page appears picks up changes made to the stored PIDs elsewhere.
        PIDGroups = LoadPIDGroups();
        return Task.CompletedTask;
    }

    /// <summary>
    /// The remaining lifecycle callbacks have nothing to do and complete at once.
    /// </summary>
    public Task OnPageDisappearingAsync() => Task.CompletedTask;

    public Task OnPageLoadedAsync() => Task.CompletedTask;

    public Task OnPageUnloadedAsync() => Task.CompletedTask;
}
