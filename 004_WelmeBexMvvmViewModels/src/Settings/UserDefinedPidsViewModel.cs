using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Services;
using WelmeBex.Core.IO;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Parameters;
using WelmeBex.Resources;
using WelmeBex.Utilities;

namespace WelmeBex.Mvvm.ViewModels.Settings;

public partial class UserDefinedPidsViewModel : ILifecycleResponder
{
    private readonly ScanTool scanTool;
    private readonly INavigationService navigationService;
    private readonly IDialogService dialogService;
    private readonly IErrorService errorService;

    /// <summary>
    /// If true, a confirmation dialog will be shown before deleting a PID
    /// </summary>
    private bool confirmDeletePid;

    /// <summary>
    /// If true, the warning message will be displayed
    /// </summary>
    private bool displayWarning;

    /// <summary>
    /// Dependencies are injected; the initial PID groups and the two preference-backed flags are
    /// loaded synchronously here, so the view shows stored state before any command runs.
    /// </summary>
    public UserDefinedPidsViewModel(
        ScanTool scanTool,
        INavigationService navigationService,
        IDialogService dialogService,
        IErrorService errorService)
    {
        this.scanTool = scanTool;
        this.navigationService = navigationService;
        this.dialogService = dialogService;
        this.errorService = errorService;

        IsBusy = true;

        // IsBusy brackets the load so bound views can show a busy state while the stored groups
        // are read.
        PIDGroups = UserPIDStorage.Current.Load();

        // The preference stores the inverse ("skip"/"hide"), so both flags are negated when read
        // and negated again in the setters below.
        ConfirmDeletePID = !AppPreferences.Current.UserPidsSkipDeleteConfirmation;
        DisplayWarning = !AppPreferences.Current.HideUserPidsWarning;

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
    /// If true, a confirmation dialog will be shown before deleting a PID
    /// </summary>
    public bool ConfirmDeletePID
    {
        // Write-only property: setting it updates the field used by the delete commands and
        // persists the inverted value to preferences at once.
        set
        {
            this.confirmDeletePid = value;
            AppPreferences.Current.UserPidsSkipDeleteConfirmation = !value;
        }
    }

    /// <summary>
    /// If true, the warning message will be displayed
    /// </summary>
    public bool DisplayWarning
    {
        // Same inversion as ConfirmDeletePID: true here means the warning is shown, stored as
        // HideUserPidsWarning = false.
        set
        {
            this.displayWarning = value;
            AppPreferences.Current.HideUserPidsWarning = !value;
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

        // The editor returns null when the user leaves without saving; nothing is changed in that
        // case.
        AdvancedUserPID? pid = await navigationService
            .NavigateToAsync<CreateModifyUserPidViewModel, AdvancedUserPID?>(
                ParameterExtensions.CreateParameters((
                    nameof(CreateModifyUserPidViewModel.EditPid),
                    row.PID)));

        if (pid is null)
        {
            return;
        }

        // Monitoring must be stopped before the stored PID list is changed; a false result aborts
        // the edit with nothing modified.
        bool proceed = await scanTool.StopMonitoringAsync(this);
        if (proceed is false)
        {
            return;
        }

        // If the edited PID is the selected one, the selection is moved to the new instance so it
        // does not keep pointing at the replaced object.
        if (row.PID.Equals(UserPIDs.I.Current))
        {
            UserPIDs.I.Current = pid;
        }

        // Finds the position of the old PID in its list. If no element is equal, index ends at
        // parameters.Count and the assignment below throws.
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

        // The edited PID replaces the old one in place, keeping its position in the list.
        parameters[index] = pid;

        // The group key is "Manufacturer/Category", e.g. "Ford/Engine"; it is recomputed because
        // the edit may have moved the PID to another group.
        row.GroupName = $"{pid.Manufacturer}/{pid.Category}";
        // Passing null to OnPropertyChanged re-raises every property, so Name, Manufacturer and
        // similar bound values pick up the edit.
        row.Refresh();

        // The in-memory change is already made when saving fails; only the error is reported and
        // monitoring stays stopped.
        bool saved = UserPIDs.I.TrySaveToDisk();

        if (saved is false)
        {
            errorService.Handle(new Exception("The PID could not be edited"));
            return;
        }

        // A second stop call comes before restarting; monitoring is only resumed with the new PID
        // set when the connection is still open.
        proceed = await scanTool.StopMonitoringAsync(this);
        if (proceed is false)
        {
            return;
        }

        if (scanTool.IsOpen)
        {
            scanTool.SetPids(UserPIDs.I.CurrentPids);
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

        // The confirmation is skipped when the user has turned it off through ConfirmDeletePID.
        if (this.confirmDeletePid)
        {
            string warning = string.Format(
                LocalizationResourceManager.Current["DeletePidWarning"],
                pid.Name);

            bool confirmed = await dialogService.ShowConfirmationAsync(
                LocalizationResourceManager.Current["DeletePidTitle"],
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

        bool saved = UserPIDs.I.TryDelete(pid);
        if (saved is false)
        {
            errorService.Handle(new Exception("The PID could not be deleted"));
            return;
        }

        // The whole group list is reloaded from storage rather than removing a single row, so
        // groups that become empty disappear.
        PIDGroups = UserPIDStorage.Current.Load();

        proceed = await scanTool.StopMonitoringAsync(this);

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

        // Navigating with CurrentPid instead of EditPid opens the editor prefilled; the result is
        // not awaited for a value, so no list or monitoring changes happen here.
        await navigationService.NavigateToAsync<CreateModifyUserPidViewModel>(
            ParameterExtensions.CreateParameters((
                nameof(CreateModifyUserPidViewModel.CurrentPid),
                row.PID)));
    }

    /// <summary>
    /// Deletes all user-defined PIDs
    /// </summary>
    [RelayCommand]
    private async Task DeleteAll()
    {
        if (this.confirmDeletePid)
        {
            bool confirmed = await this.dialogService
                .ShowConfirmationAsync(
                    LocalizationResourceManager
                        .Current["DeleteAllPidsTitle"],
                    LocalizationResourceManager
                        .Current["DeleteAllPidsWarning"]);

            if (confirmed is false)
            {
                return;
            }
        }

        // After a successful stop, proceed is always true, so the later check only depends on
        // IsOpen.
        bool proceed = await this.scanTool.StopMonitoringAsync(this);
        if (proceed is false)
        {
            return;
        }

        bool saved = UserPIDs.I.TryDeleteAll();

        if (saved is false)
        {
            this.errorService.Handle(
                new Exception("All PIDs could not be deleted"));

            return;
        }

        this.PIDGroups = UserPIDStorage.Current.Load();

        if (proceed && this.scanTool.IsOpen)
        {
            this.scanTool.SetPids(UserPIDs.I.CurrentPids);
            // Restarting is fire-and-forget here, unlike the other commands, so the command
            // finishes before monitoring has started.
            _ = this.scanTool.StartMonitoringAsync(this);
        }
    }

    /// <summary>
    /// Adds built-in PIDs to the user's existing list
    /// </summary>
    [RelayCommand]
    private async Task ImportBuiltInPids()
    {
        // Each option lists a distinct, non-empty manufacturer in sorted order.
        IList<NameManufacturerCategory> allParameters
            = ParameterController.Current.GetAll();

        SingleOptionItem selectedManufacturerOption;

        // Closing a popup without a choice surfaces as TaskCanceledException and simply ends the
        // import.
        try
        {
            selectedManufacturerOption = await this.navigationService
                .ShowPopupAsync<ChooseOptionPopupViewModel,
                    SingleOptionItem>(
                    ParameterExtensions.CreateParameters(
                        (nameof(ChooseOptionPopupViewModel.Title),
                            LocalizationResourceManager.Current[
                                "ChooseManufacturer"]),
                        (nameof(ChooseOptionPopupViewModel.Options),
                            allParameters
                                .WhereNot(x =>
                                    string.IsNullOrEmpty(x.Manufacturer))
                                .Select(x => x.Manufacturer)
                                .Distinct()
                                .OrderBy(x => x)
                                .Select(
                                    x => new SingleOptionItem(x)))));
        }
        catch (TaskCanceledException)
        {
            return;
        }

        // User-defined PIDs are excluded so only built-in parameters are offered for import.
        NameManufacturerCategory[] pids = [.. allParameters
            .WhereNot(x => x is AdvancedUserPID)
            .Where(x =>
                x.Manufacturer == selectedManufacturerOption.ToString())];

        // A manufacturer with only user-defined entries yields an empty list, which is reported
        // instead of opening an empty selection popup.
        if (pids.Length is 0)
        {
            await this.dialogService.ShowAlertAsync(
                LocalizationResourceManager.Current["NoPids"],
                string.Format(
                    LocalizationResourceManager.Current[
                        "NoPidsMessageListener"],
                    selectedManufacturerOption));

            return;
        }

        MultipleOptionItem[] selectedPids;
        try
        {
            selectedPids = await this.navigationService
                .ShowPopupAsync<ChooseValueMultipleOptionPopupViewModel,
                    MultipleOptionItem[]>(
                    ParameterExtensions.CreateParameters(
                        (nameof(ChooseValueMultipleOptionPopupViewModel.Title),
                            LocalizationResourceManager.Current[
                                "ChoosePidsToImport"]),
                        (nameof(ChooseValueMultipleOptionPopupViewModel
                                .Options),
                            pids
                                .Select(
                                    x =>
                                        new ValueMultipleOptionItem<NameManufacturerCategory>(
                                            x)))));
        }
        catch (TaskCanceledException)
        {
            return;
        }

        IProgressView progress = await this.DisplayProgressView(
            LocalizationResourceManager.Current["ImportingPidsMessageStart"]);

        progress.Header
            = LocalizationResourceManager.Current["ImportingPidsHeader"];

        foreach (NameManufacturerCategory pidName in selectedPids
                     .Cast<ValueMultipleOptionItem<NameManufacturerCategory>>()
                     .Select(x => x.Value))
        {
            // Progress grows by a fixed 1.15 per item regardless of how many items were selected.
            progress.Progress += 1.15;
            progress.Text = string.Format(
                LocalizationResourceManager.Current[
                    "ImportingPidsMessageUpdate"],
                selectedManufacturerOption, pidName.Name);

            // addCount: false is passed for each item; the single TrySaveToDisk after the loop
            // persists the batch, and individual add failures are not reported.
            UserPIDs.I.TryAdd(
                ParameterController.Current.Get(pidName),
                addCount: false);
        }

        UserPIDs.I.TrySaveToDisk();

        // Unlike edit and delete, monitoring is only stopped after the PIDs are added and saved,
        // just before the new set is applied.
        bool pMonitor = await this.scanTool.StopMonitoringAsync(this);

        if (pMonitor && this.scanTool.IsOpen)
        {
            this.scanTool.SetPids(UserPIDs.I.CurrentPids);

            await this.scanTool.StartMonitoringAsync(this);
        }

        this.PIDGroups = UserPIDStorage.Current.Load();

        await this.dialogService.ShowAlertAsync(
            LocalizationResourceManager.Current["ImportingPidsComplete"],
            LocalizationResourceManager.Current["ImportingPidsCompleteText"]);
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
            result = await this.dialogService.PickFileAsync();
        }
        catch (TaskCanceledException)
        {
            return;
        }

        // A null result also means the user picked no file.
        if (result is null)
        {
            return;
        }

        IList<AdvancedUserPID>? pids;

        // The stream is disposed before the selection popup opens; the parsed PIDs no longer
        // depend on it.
        await using (Stream stream = await result.OpenReadAsync())
        {
            pids = await UserPIDs.I.TryReadPidsAsync(stream);
        }

        // An unreadable file (null) and a file with no PIDs give the same error message.
        if (pids is null || pids.Count is 0)
        {
            await this.dialogService.ShowAlertAsync(
                LocalizationResourceManager.Current["PidsFileImportError"],
                LocalizationResourceManager.Current[
                    "PidsFileImportErrorMessage"]);

            return;
        }

        MultipleOptionItem[] selectedPids;
        try
        {
            selectedPids = await this.navigationService
                .ShowPopupAsync<ChooseValueMultipleOptionPopupViewModel,
                    MultipleOptionItem[]>(
                    ParameterExtensions.CreateParameters(
                        (nameof(ChooseValueMultipleOptionPopupViewModel.Title),
                            LocalizationResourceManager.Current[
                                "ChoosePidsToImport"]),
                        (nameof(ChooseValueMultipleOptionPopupViewModel
                                .Options),
                            pids
                                .Select(
                                    x =>
                                        new ValueMultipleOptionItem<AdvancedUserPID>(
                                            x)))));
        }
        catch (TaskCanceledException)
        {
            return;
        }

        IProgressView progress = await this.DisplayProgressView(
            LocalizationResourceManager.Current["ImportingPidsMessageStart"]);

        progress.Header
            = LocalizationResourceManager.Current["ImportingPidsHeader"];

        // The items are the ValueMultipleOptionItem<AdvancedUserPID> instances created above, so
        // the cast holds for the selected options.
        foreach (AdvancedUserPID pid in selectedPids
                     .Cast<ValueMultipleOptionItem<AdvancedUserPID>>()
                     .Select(x => x.Value))
        {
            progress.Progress += 1.15;
            progress.Text = string.Format(
                LocalizationResourceManager.Current[
                    "ImportingPidsMessageUpdate"],
                pid.Manufacturer, pid.Name);

            UserPIDs.I.TryAdd(pid, addCount: false);
        }

        UserPIDs.I.TrySaveToDisk();

        bool pMonitor = await this.scanTool.StopMonitoringAsync(this);

        if (pMonitor && this.scanTool.IsOpen)
        {
            this.scanTool.SetPids(UserPIDs.I.CurrentPids);

            await this.scanTool.StartMonitoringAsync(this);
        }

        this.PIDGroups = UserPIDStorage.Current.Load();

        await this.dialogService.ShowAlertAsync(
            LocalizationResourceManager.Current["ImportingPidsComplete"],
            LocalizationResourceManager.Current["ImportingPidsCompleteText"]);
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
            pid = await this.navigationService
                .NavigateToAsync<CreateModifyUserPidViewModel,
                    AdvancedUserPID?>();
        }
        catch (TaskCanceledException)
        {
            return;
        }

        // A new PID is saved without a backup, while AddPid defaults to creating one.
        await this.AddPid(pid, createBackup: false);
    }

    /// <summary>
    /// Shows the menu of additional actions
    /// </summary>
    [RelayCommand]
    private async Task ShowMenu()
    {
    }

    /// <summary>
    /// A null pid, as returned when the editor is dismissed without saving, is ignored.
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
                .Handle(new Exception("The PID could not be created"));

            return;
        }

        // Monitoring is stopped again before the list is reloaded and the PID set reapplied.
        proceed = await this.scanTool.StopMonitoringAsync(this);

        if (proceed && this.scanTool.IsOpen)
        {
            this.scanTool.SetPids(UserPIDs.I.CurrentPids);
            await this.scanTool.StartMonitoringAsync(this);
        }

        this.PIDGroups = UserPIDStorage.Current.Load();

        // The PID is saved only after the list is reloaded and monitoring is restarted; a failed
        // save is not reported.
        UserPIDs.I.TrySaveToDisk(createBackup);
    }
}
