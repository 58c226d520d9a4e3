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
using WelmeBex.Utilities.Settings;

namespace WelmeBex.Mvvm.ViewModels.Settings;

public partial class UserDefinedPidsViewModel : ObservableViewModel, ILifecycleResponder
{
    private readonly ScanTool scanTool;
    private readonly INavigationService navigationService;
    private readonly IDialogService dialogService;
    private readonly IErrorService errorService;
    private readonly Preferences preferences;
    private IList<IGrouping<string, UserPIDRow>> pidGroups = [];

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
        IErrorService errorService,
        Preferences preferences)
    {
        this.scanTool = scanTool;
        this.navigationService = navigationService;
        this.dialogService = dialogService;
        this.errorService = errorService;
        this.preferences = preferences;

        IsBusy = true;

        // IsBusy brackets the load so bound views can show a busy state while the stored groups
        // are read.
        PIDGroups = LoadPIDGroups();

        // The preference stores the inverse ("skip"/"hide"), so both flags are negated when read
        // and negated again in the setters below.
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
            SetProperty(ref pidGroups, value);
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
        // Same inversion as ConfirmDeletePID: true here means the warning is shown, stored as
        // HideUserPidsWarning = false.
        get => this.displayWarning;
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

        // The editor returns null when the user leaves without saving; nothing is changed in that
        // case.
        AdvancedUserPID? pid = await navigationService.Settings.OpenUserPIDEditorAsync(row.PID, isNewPid: false);

        if (pid is null)
        {
            return;
        }

        // The edited PID replaces the old one; a failure is reported and the list is reloaded as
        // stored.
        try
        {
            UserPIDManager.RemoveUserDefinedPID(row.PID);
            UserPIDManager.AddUserDefinedPID(pid);
        }
        catch (Exception ex)
        {
            await errorService.ShowError(ex, "The PID could not be edited");
        }

        PIDGroups = LoadPIDGroups();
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
            string warning = string.Format(AppResources.DeletePidWarning, pid.Name);

            bool confirmed = await dialogService.DisplayYesNoAlert(AppResources.DeletePidTitle, warning);

            if (confirmed is false)
            {
                return;
            }
        }

        try
        {
            UserPIDManager.RemoveUserDefinedPID(pid);
        }
        catch (Exception ex)
        {
            await errorService.ShowError(ex, "The PID could not be deleted");
        }

        // The whole group list is reloaded from storage rather than removing a single row, so
        // groups that become empty disappear.
        PIDGroups = LoadPIDGroups();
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

        // The editor opens prefilled as a new PID, which gets its own id when saved.
        await this.AddPid(await navigationService.Settings.OpenUserPIDEditorAsync(row.PID, isNewPid: true));
    }

    /// <summary>
    /// Deletes all user-defined PIDs
    /// </summary>
    [RelayCommand]
    private async Task DeleteAll()
    {
        if (this.confirmDeletePid)
        {
            bool confirmed = await this.dialogService.DisplayYesNoAlert(AppResources.DeleteAllPidsTitle, AppResources.DeleteAllPidsWarning);

            if (confirmed is false)
            {
                return;
            }
        }

        try
        {
            UserPIDManager.RemoveAllUserDefinedPIDs();
        }
        catch (Exception ex)
        {
            await this.errorService.ShowError(ex, "All PIDs could not be deleted");
        }

        this.PIDGroups = LoadPIDGroups();
    }

    /// <summary>
    /// Adds a built-in PID to the user's existing list: the editor opens with its name,
    /// manufacturer and category.
    /// </summary>
    [RelayCommand]
    private async Task ImportBuiltInPids()
    {
        // Each option lists a distinct, non-empty manufacturer in sorted order.
        IList<NameManufacturerCategory> allParameters = AdvancedUserPID.PredefinedPids;

        SingleOptionItem selectedManufacturerOption = await this.dialogService.DisplaySingleOptionSelector(
            AppResources.ChooseManufacturer,
            allParameters
                .Where(x => !string.IsNullOrEmpty(x.Manufacturer))
                .Select(x => x.Manufacturer)
                .Distinct()
                .OrderBy(x => x)
                .Select(x => new SingleOptionItem(x)));

        // Closing the selector without a choice simply ends the import.
        if (selectedManufacturerOption is null)
        {
            return;
        }

        NameManufacturerCategory[] pids = [.. allParameters.Where(x => x.Manufacturer == selectedManufacturerOption.Name)];

        SingleOptionItem selectedPid = await this.dialogService.DisplaySingleOptionSelector(
            AppResources.ChoosePidsToImport,
            pids.Select(x => new SingleOptionItem(x.Name, x)));

        if (selectedPid?.Option is not NameManufacturerCategory parameter)
        {
            return;
        }

        await this.AddPid(await navigationService.Settings.OpenUserPIDEditorAsync(NewPid(parameter.Name, parameter.Manufacturer, parameter.Category), isNewPid: true));
    }

    /// <summary>
    /// Imports PIDs from a file
    /// </summary>
    [RelayCommand]
    private async Task ImportFromFile()
    {
        IFileResult? result = await this.dialogService.DisplaySingleFilePicker(AppResources.ChoosePidsToImport, PickerFileType.Any);

        // A null result means the user picked no file.
        if (result is null)
        {
            return;
        }

        AdvancedUserPID pid;
        try
        {
            pid = UserPIDManager.Read(result.FullPath);
        }
        catch (Exception)
        {
            // An unreadable file gives the import error message.
            await this.dialogService.DisplayOKAlert(AppResources.PidsFileImportError, AppResources.PidsFileImportErrorMessage);

            return;
        }

        await this.AddPid(pid);
    }

    /// <summary>
    /// Creates a new user-defined PID
    /// </summary>
    [RelayCommand]
    private async Task CreateNewPid()
    {
        AdvancedUserPID? pid = await this.navigationService.Settings.OpenUserPIDEditorAsync(NewPid(AppResources.NewPidName, string.Empty, string.Empty), isNewPid: true);

        await this.AddPid(pid);
    }

    /// <summary>
    /// Shows the menu of additional actions
    /// </summary>
    [RelayCommand]
    private async Task ShowMenu()
    {
        ActionSheetResult result = await this.dialogService.DisplayActionSheet(null, WelmeBex.Resources.General.Strings.CancelText, CanDeleteAll ? AppResources.DeleteAllPidsTitle : null,
            AppResources.CreateNewPid, AppResources.ChoosePidsToImport, AppResources.ImportPidFromFile);

        if (result.SelectedDestruction)
        {
            await this.DeleteAll();
        }
        else if (!result.SelectedCancel)
        {
            await (result.SelectedButtonIndex switch { 0 => this.CreateNewPid(), 1 => this.ImportBuiltInPids(), 2 => this.ImportFromFile(), _ => Task.CompletedTask });
        }
    }

    /// <summary>
    /// A null pid, as returned when the editor is dismissed without saving, is ignored.
    /// </summary>
    private async Task AddPid(AdvancedUserPID? pid)
    {
        if (pid is null)
        {
            return;
        }

        try
        {
            UserPIDManager.AddUserDefinedPID(pid);
        }
        catch (Exception ex)
        {
            await this.errorService.ShowError(ex, "The PID could not be created");

            return;
        }

        this.PIDGroups = LoadPIDGroups();
    }

    /// <summary>
    /// A PID to start the editor with: mode 01, PID 00 and the first data byte as its value.
    /// </summary>
    private static AdvancedUserPID NewPid(string name, string manufacturer, string category)
        => new(name, string.Empty, category, manufacturer, string.Empty, "01", "00", "A", string.Empty, string.Empty, 1, 0, new Bounds(0, 255), 0, UpdatePriority.Medium, null);

    private static IList<IGrouping<string, UserPIDRow>> LoadPIDGroups()
        => [.. UserPIDManager.UserDefinedPIDs.OfType<AdvancedUserPID>()
            .Select(pid => new UserPIDRow(pid) { GroupName = $"{pid.Manufacturer}/{pid.Category}" })
            .OrderBy(row => row.Name)
            .GroupBy(row => row.GroupName)
            .OrderBy(group => group.Key)];

    public Task OnPageAppearingAsync()
    {
        PIDGroups = LoadPIDGroups();
        return Task.CompletedTask;
    }

    public Task OnPageDisappearingAsync() => Task.CompletedTask;

    public Task OnPageLoadedAsync() => Task.CompletedTask;

    public Task OnPageUnloadedAsync() => Task.CompletedTask;
}
