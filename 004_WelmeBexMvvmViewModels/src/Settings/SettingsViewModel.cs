/*
 * Runs the settings screen's backup commands, which import or export chosen settings groups
 * through a storage provider, and also handles page selection and adapter setup. Both backup
 * commands first call PromptForNonCloudOption to get an authorized provider or a USB device path.
 * They then ask which groups to include, and GetImportOptions turns the checked items into the
 * SettingsImportOptions flags that ApplicationSettings uses to read or write one archive stream.
 * Export asks for a file name through DisplayPromptNewFileName before saving, then uploads unless
 * the provider's Id is UsbAccessId. Import ends by sending SettingsImportedMessage and returning
 * to the home page.
 */
using CommunityToolkit.Mvvm.Messaging;
using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Mvvm.Views.Base;
using WelmeBex.OBD2;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Logging;
using WelmeBex.Utilities.Messages;
using WelmeBex.Utilities.Services;
using WelmeBex.Utilities.Settings;
using WelmeBex.Utilities.Sync;
using WelmeBex.Utilities.TripManagement;
using System.Diagnostics;

namespace WelmeBex.Mvvm.ViewModels.Settings;

public partial class SettingsViewModel
{
    private readonly ScanTool scanTool;
    private readonly IPIDMonitor pidMonitor;
    private readonly LoggingManager loggingManager;
    private readonly IDataLoggingManager dataLoggingManager;
    private readonly IVehicleManagementService vehicleManagementService;
    private readonly ITripManager tripManager;
    private readonly Preferences preferences;
    private readonly ApplicationSettings applicationSettings;
    private readonly IDashboardService dashboardService;
    protected readonly INavigationService navigationService;
    private readonly IDialogService dialogService;
    private readonly ICloudSyncService cloudSyncService;
    private readonly IDirectoryService directoryService;
    private readonly IAppInformationService appInformationService;
    private readonly IFilePathService filePathService;
    private readonly IScanToolHelperService scanToolHelperService;
    private readonly IMessenger messenger;
    protected readonly IErrorService errorService;

    /// <summary>
    /// Stores each injected service as given, with no null checks, so a missing one only shows up
    /// when a command that uses it runs.
    /// </summary>
    public SettingsViewModel(
        ScanTool scanTool
        , IPIDMonitor pidMonitor
        , LoggingManager loggingManager
        , IDataLoggingManager dataLoggingManager
        , IVehicleManagementService vehicleManagementService
        , ITripManager tripManager
        , Preferences preferences
        , ApplicationSettings applicationSettings
        , IDashboardService dashboardService
        , INavigationService navigationService
        , IDialogService dialogService
        , ICloudSyncService cloudSyncService
        , IDirectoryService directoryService
        , IAppInformationService appInformationService
        , IFilePathService filePathService
        , IScanToolHelperService scanToolHelperService
        , IMessenger messenger
        , IErrorService errorService)
    {
        this.scanTool = scanTool;
        this.pidMonitor = pidMonitor;
        this.loggingManager = loggingManager;
        this.dataLoggingManager = dataLoggingManager;
        this.vehicleManagementService = vehicleManagementService;
        this.tripManager = tripManager;
        this.preferences = preferences;
        this.applicationSettings = applicationSettings;
        this.dashboardService = dashboardService;
        this.navigationService = navigationService;
        this.dialogService = dialogService;
        this.cloudSyncService = cloudSyncService;
        this.directoryService = directoryService;
        this.appInformationService = appInformationService;
        this.filePathService = filePathService;
        this.scanToolHelperService = scanToolHelperService;
        this.messenger = messenger;
        this.errorService = errorService;
    }

    [RelayCommand]
    private async Task ImportSettingsAsync()
    {
        // ImportApplicationAllowUsbAccess decides whether USB access is checked before the
        // provider list is shown. The default "import" text labels the path dialog's save button.
        var cloudProvider = await PromptForNonCloudOption(applicationSettings.ImportApplicationAllowUsbAccess);

        // Null means the choice was dismissed, access was refused or the path dialog was
        // cancelled, so nothing is imported.
        if (cloudProvider is null)
            return;

        // Lists the files in the CloudSyncSettings root folder as the chosen provider sees it,
        // with no cancellation.
        List<FileNamePath> files = await cloudProvider.GetFileNamesAndPath(
            cancellationToken: default
            , path: filePathService.GetRootDirectory(DirectoryIds.CloudSyncSettings).AbsolutePath);

        // Each file becomes one option that keeps its FileNamePath as the value, shows its name
        // and carries the archive extension.
        var fileOptions = files
            .Select(fileName => new ValueSingleOptionItem<FileNamePath>(fileName, fileName.Name, FileExtensions.GetExtensionForOpenArchive()))
            .ToArray();

        SingleOptionItem selectedFile = await dialogService.DisplayPromptSingleOptionSinglePageAsync(LabelsAndMessagesHelper.Instance.GetMessageFor("selection_import_file_name"), fileOptions);

        // A dismissed picker, or an option whose value is not a FileNamePath, ends the import
        // here.
        if (selectedFile?.Option is FileNamePath selectedFilePath)
        {
            var fileResult = await cloudProvider.OpenFileAsync(selectedFilePath.Path);
            // The opened stream is disposed when this block ends, after ImportEverythingAsync has
            // read it, even if no groups are then chosen.
            using var resultStream = fileResult.ResultStream;

            // The names match SettingsImportOptions member names so GetImportOptions can parse
            // them back. Unlike export, no group is preselected.
            MultipleOptionItem[] options =
            [
                new(nameof(SettingsImportOptions.Preferences), LabelsAndMessagesHelper.Instance.GetLabelFor("settings-preferences")),
                new(nameof(SettingsImportOptions.Settings), LabelsAndMessagesHelper.Instance.GetLabelFor("settings")),
                new(nameof(SettingsImportOptions.CloudSettings), LabelsAndMessagesHelper.Instance.GetLabelFor("settings-cloud_settings")),
                new(nameof(SettingsImportOptions.ScreenBuilderViews), LabelsAndMessagesHelper.Instance.GetLabelFor("settings-screen_builder_views")),
                new(nameof(SettingsImportOptions.ECFiles), LabelsAndMessagesHelper.Instance.GetLabelFor("settings-ec_files")),
                new(nameof(SettingsImportOptions.Parameters), LabelsAndMessagesHelper.Instance.GetLabelFor("settings-parameters")),
                new(nameof(SettingsImportOptions.UserLoggedParameters), LabelsAndMessagesHelper.Instance.GetLabelFor("settings-user_logged_parameters"))
            ];

            // Select-all is offered. A null or empty answer ends the import without any message.
            MultipleOptionItem[] selectedOptions = await dialogService.DisplayPromptMultipleOptionSinglePageAsync(LabelsAndMessagesHelper.Instance.GetMessageFor("selection_import_options"), allowSelectAll: true, true, options);

            if (selectedOptions is not null && selectedOptions.Length > 0)
            {
                SettingsImportOptions importOptions = GetImportOptions(selectedOptions);

                // The progress view does not close itself, so it has to be dismissed explicitly
                // after the import. Its maximum is 6.
                var progressView = await dialogService.DisplayProgressAsync(
                    showTask: true
                    , autoDismiss: false
                    , title: string.Format(LabelsAndMessagesHelper.Instance.GetMessageFor("importing_message"), LabelsAndMessagesHelper.Instance.GetMessageFor("settings")),
                    maxProgress: 6);

                // Reads the archive for the flagged groups only, reporting to the progress view
                // and stopping through its cancellation token. The returned log becomes the body
                // of the alert below.
                var importLog = await applicationSettings.ImportEverythingAsync(fileResult.ResultStream, importOptions, progressView.Progress, progressView.CancellationTokenSource.Token);

                await progressView.DismissAsync();
                // The parts of the app that hold imported settings (graphs, alerts) read them again.
                messenger.Send(new SettingsImportedMessage(SettingsImportedType.SettingsBackup));

                // GetImportLog renders the log with a newline as the separator.
                await dialogService.DisplayAlertAsync(LabelsAndMessagesHelper.Instance.GetMessageFor("import_successful"), ApplicationSettings.GetImportLog(importLog, "\n"), LabelsAndMessagesHelper.Instance.GetLabelFor("ok"));
                // Goes back to the home page before the shell items are made visible again.
                await navigationService.NavigateToAsync($"//MainLayout/HomePage");
                // After import every shell item is made visible again, where the main page is a Shell.
                if (Application.Current.MainPage is Shell shell)
                    ShellExtensionMethods.TrasverseElements(shell, (baseShellItem) => baseShellItem.IsVisible = true, true);
            }
        }
    }

    [RelayCommand]
    private async Task ExportSettingsAsync()
    {
        // Uses the same provider choice as import, gated by ExportApplicationAllowUsbAccess and
        // labelled "export".
        var cloudProvider = await PromptForNonCloudOption(applicationSettings.ExportApplicationAllowUsbAccess, importOrExportText: "export");

        if (cloudProvider is null)
            return;

        // Every group starts checked, so confirming the dialog unchanged exports everything.
        MultipleOptionItem[] options =
            [
                new(nameof(SettingsImportOptions.Preferences), LabelsAndMessagesHelper.Instance.GetLabelFor("settings-preferences"), IsDefaultSelected: true),
                new(nameof(SettingsImportOptions.Settings), LabelsAndMessagesHelper.Instance.GetLabelFor("settings"), IsDefaultSelected: true),
                new(nameof(SettingsImportOptions.CloudSettings), LabelsAndMessagesHelper.Instance.GetLabelFor("settings-cloud_settings"), IsDefaultSelected: true),
                new(nameof(SettingsImportOptions.ScreenBuilderViews), LabelsAndMessagesHelper.Instance.GetLabelFor("settings-screen_builder_views"), IsDefaultSelected: true),
                new(nameof(SettingsImportOptions.ECFiles), LabelsAndMessagesHelper.Instance.GetLabelFor("settings-ec_files"), IsDefaultSelected: true),
                new(nameof(SettingsImportOptions.Parameters), LabelsAndMessagesHelper.Instance.GetLabelFor("settings-parameters"), IsDefaultSelected: true),
                new(nameof(SettingsImportOptions.UserLoggedParameters), LabelsAndMessagesHelper.Instance.GetLabelFor("settings-user_logged_parameters"), IsDefaultSelected: true)
            ];

        // The import-options message key is reused for export. A null or empty answer ends the
        // export silently.
        MultipleOptionItem[] selectedOptions = await dialogService.DisplayPromptMultipleOptionSinglePageAsync(LabelsAndMessagesHelper.Instance.GetMessageFor("selection_import_options"), allowSelectAll: true, true, options);

        if (selectedOptions is not null && selectedOptions.Length > 0)
        {
            SettingsImportOptions importOptions = GetImportOptions(selectedOptions);

            string importExportText = LabelsAndMessagesHelper.Instance.GetMessageFor("settings");
            var progressView = await dialogService.DisplayProgressAsync(showTask: true, autoDismiss: false, title: string.Format(LabelsAndMessagesHelper.Instance.GetMessageFor("exporting_message"), importExportText), maxProgress: 6);

            // The archive is built before the file name is asked for. The using declaration
            // disposes it when this block ends, on both branches below.
            using var exportStream = await applicationSettings.ExportEverythingAsync(importOptions, progressView.Progress, progressView.CancellationTokenSource.Token);

            // Lists the target folder on the chosen provider and asks for a name, repeating the
            // prompt as DisplayPromptNewFileName decides.
            FileNamePath newFileName = await DisplayPromptNewFileName(cloudProvider
                , filePathService.GetRootDirectory(DirectoryIds.CloudSyncSettings).AbsolutePath
                , $"{LabelsAndMessagesHelper.Instance.GetMessageFor("selection_export_file_name")}\n{LabelsAndMessagesHelper.Instance.GetMessageFor("selection_export_file_name_choose_existing_file")}"
                , promptIfExists: true);

            // A missing or empty name closes the progress view and shows a notice; the exported
            // stream is disposed unsaved.
            if (string.IsNullOrEmpty(newFileName?.Name))
            {
                await progressView.DismissAsync();
                await dialogService.DisplayAlertAsync(LabelsAndMessagesHelper.Instance.GetLabelFor("information"), LabelsAndMessagesHelper.Instance.GetMessageFor("selection_export_file_name"), LabelsAndMessagesHelper.Instance.GetLabelFor("ok"));
            }
            else
            {
                // Writes the stream to the chosen path using the same progress view, then stores
                // the name in ExportDefaultFilename.
                await cloudProvider!.SaveFileAsync(newFileName.Path, exportStream, progressView.Progress);
                applicationSettings.ExportDefaultFilename = newFileName.Name;

                // Any provider other than the USB device gets an upload step: the export progress
                // view is replaced by an uploading one that UploadAsync reports to.
                if (cloudProvider.Id != CloudSyncProvider.UsbAccessId)
                {
                    await progressView.DismissAsync();
                    progressView = await dialogService.DisplayProgressAsync(autoDismiss: false, title: LabelsAndMessagesHelper.Instance.GetMessageFor("uploading_message"), maxProgress: 6);
                    var resultLogs = await cloudSyncService.UploadAsync(cloudProvider.Id, [newFileName], progressView.Progress, progressView.CancellationTokenSource.Token);
                }

                // Closes whichever progress view is current: the export one for the USB device, or
                // the upload one otherwise.
                await progressView.DismissAsync();
                // The alert body comes from ExportPreferencesViewModel.GetUploadLogFor for this
                // file name and provider Id.
                await dialogService.DisplayAlertAsync(LabelsAndMessagesHelper.Instance.GetMessageFor("file_save_successful"), ExportPreferencesViewModel.GetUploadLogFor(newFileName.Name, cloudProvider.Id, false), LabelsAndMessagesHelper.Instance.GetLabelFor("ok"));
            }
        }
    }

    /// <summary>
    /// Returns the provider to import from or export to, or null when none results. It lists
    /// authorized, logged-in providers, with an entry named "USB Device" placed first. Choosing
    /// that entry, or getting no list at all, leads to a USB access check and a folder-path dialog
    /// that registers the default web-service provider.
    /// </summary>
    private async Task<CloudSyncProvider?> PromptForNonCloudOption(bool allowUsbAccess, CloudSyncProvider? cloudProviderUsedIfAllowed = null, string importOrExportText = "import")
    {
        // Becomes true once USB access is granted before the list is shown; the list is then
        // offered and access is not asked for again.
        bool hasAllowHttpClient = false;
        string nonCloudProviderOptionName = "USB Device";
        // The USB device, once added as a provider, is listed by its own entry below alone.
        var cloudProviders = (await cloudSyncService.GetProvidersAsync())
            .Where(cloudProvider => cloudProvider.IsAuthorized
                                    && !cloudProvider.IsLoggedOut
                                    && cloudProvider.Id != CloudSyncProvider.UsbAccessId)
            .ToList();

        // ImportSettingsAsync and ExportSettingsAsync pass no preferred provider, so this branch
        // runs and the indexer is never reached. A preferred provider other than the first one
        // listed is appended to the list instead.
        if (cloudProviderUsedIfAllowed is null || cloudProviderUsedIfAllowed.Id == cloudProviders[0].Id)
        {
            // Access counts as granted without asking when a debugger is attached. When
            // allowUsbAccess is false, no request is made here at all.
            if (allowUsbAccess && (Debugger.IsAttached || (await messenger.CheckPermissionRequestAsync<UsbAccessMessage, UsbAccessMessageRequest, UsbAccessMessageRequest.Request, UsbAccessMessageRequest.Result>(new UsbAccessMessageRequest.Request {  HttpAddress = WebServices.WebServices.DefaultAddress})).Authorized))
            {
                hasAllowHttpClient = true;

                // The first listed provider, or null when the list is empty.
                cloudProviderUsedIfAllowed = cloudProviders.FirstOrDefault();
            }
        }
        else
            cloudProviders.Add(cloudProviderUsedIfAllowed);

        SingleOptionItem selectedOption = null;

        // The list is shown only when there is a choice: more than one provider, or USB access
        // already granted. The prepended USB entry has a null Option, so picking it fails the type
        // test below just as skipping the prompt does, since selectedOption then stays null.
        if (cloudProviders.Count > 1 || hasAllowHttpClient)
            selectedOption = await dialogService.DisplayPromptSingleOptionSinglePageAsync(LabelsAndMessagesHelper.Instance.GetMessageFor("selection_import_options2")
                                        , cloudProviders.Select(cloudProvider2 => new SingleOptionItem { Name = cloudProvider2.Name, Option = cloudProvider2 })
                                        .Prepend(new SingleOptionItem { Name = nonCloudProviderOptionName, Option = null })
                                        .ToArray());

        // A picked provider is returned as is; every other case ends in the USB path or in null.
        if (selectedOption?.Option is not CloudSyncProvider cloudSyncProvider)
        {
            // The USB device picked after its access was granted, or the access granted now, asks for
            // the folder's path; the picker cancelled returns null.
            if (!hasAllowHttpClient || selectedOption is not null)
            {
                // Reuses the earlier grant when there was one; otherwise USB access is asked for
                // now.
                var httpAccessPermission = hasAllowHttpClient ? new UsbAccessMessageRequest.Result { Authorized = true } : await messenger.CheckPermissionRequestAsync<UsbAccessMessage, UsbAccessMessageRequest, UsbAccessMessageRequest.Request, UsbAccessMessageRequest.Result>(new UsbAccessMessageRequest.Request { HttpAddress = WebServices.WebServices.DefaultAddress });
                if (httpAccessPermission.Authorized)
                {
                    // Asks for the folder path, prefilled with the last ExportLocalPath and
                    // showing the CloudSyncSettings root as placeholder. The save button reads
                    // import or export.
                    var stringResult = await messenger.CheckPermissionRequestAsync<StringInputMessage, StringInputMessageRequest, StringInputMessageRequest.Request, StringInputMessageRequest.Result>(new StringInputMessageRequest.Request
                    {
                        Title = LabelsAndMessagesHelper.Instance.GetLabelFor("enter_cloud_path_title")
                        , Message = LabelsAndMessagesHelper.Instance.GetLabelFor("enter_cloud_path_to_directory")
                        , Placeholder = filePathService.GetRootDirectory(DirectoryIds.CloudSyncSettings).AbsolutePath
                        , SaveButtonTitle = string.Format(LabelsAndMessagesHelper.Instance.GetLabelFor("button_import_or_export"), importOrExportText)
                        , Value = applicationSettings.ExportLocalPath
                    });

                    // On success the entered path goes to ExportLocalPath, the provider for the
                    // default web-service address is registered, and the WebServiceClient provider
                    // is looked up and returned. A cancelled dialog yields null.
                    if (stringResult.Success)
                    {
                        applicationSettings.ExportLocalPath = stringResult.Value;
                        cloudSyncService.AddProvider(WebServices.WebServices.DefaultAddress);
                        applicationSettings.ExportLocalPath = stringResult.Value;
                        cloudSyncProvider = await cloudSyncService.FindProviderAsync<WebServiceClient>();
                    }
                    else
                        cloudSyncProvider = null;
                }
                else
                    cloudSyncProvider = null;
            }
            else
                cloudSyncProvider = null;
        }

        return cloudSyncProvider;
    }

    /// <summary>
    /// Asks for a file name in the given folder and returns it, repeating the prompt while the
    /// inner step asks for another round. The folder is listed once up front, so every round uses
    /// the same list.
    /// </summary>
    private async Task<FileNamePath> DisplayPromptNewFileName(CloudSyncProvider cloudProvider, string path, string message, string cancelButtonText = null, string cancelButtonTitle = null, bool promptIfExists = false)
    {
        // Starting default name; the inner step replaces it with file-N when the name is taken.
        string firstFileName = LabelsAndMessagesHelper.Instance.GetMessageFor("first_file_default_value");
        List<FileNamePath> fileNamePaths = await cloudProvider.GetFileNamesAndPath(path: path);
        var cancelButtonTitleOnStart = cancelButtonTitle;
        // A supplied cancel title forces the OK button even when the folder is empty.
        bool shouldCancelButtonTitleOnStart = !string.IsNullOrEmpty(cancelButtonTitle);

        // Runs one prompt round and returns AskAgain true to repeat, or false together with the
        // result to return.
        async Task<(bool AskAgain, FileNamePath FileNamePath)> askAgain(
            CloudSyncProvider cloudSyncProvider
            , string message
            , bool shouldCancelButtonTitleOnStart
            , string cancelButtonTitleOnStart
            , List<FileNamePath> fileNamePaths
            , IDialogService dialogService)
        {
            // With an empty folder no name can clash, so no OK button is shown unless a cancel
            // title was given.
            bool isFirstFileNamePath = fileNamePaths.Count is 0;
            string yesDelete = LabelsAndMessagesHelper.Instance.GetLabelFor("yes_delete");
            string noUse = LabelsAndMessagesHelper.Instance.GetLabelFor("no_use");
            // A non-empty folder gets the existing-file notice appended, and the <yes_delete>,
            // <no_use> and <ok> placeholders are replaced with their labels.
            string displayMessage = (isFirstFileNamePath
                ? message
                : $"{message}\n\n{LabelsAndMessagesHelper.Instance.GetMessageFor("selection_export_file_name_exists")}")
                .Replace("<yes_delete>", yesDelete)
                .Replace("<no_use>", noUse)
                .Replace("<ok>", LabelsAndMessagesHelper.Instance.GetLabelFor("ok"));
            int i = 0;

            // Picks an unused default: if the default name and file-1 both exist, i reaches 2 and
            // file-2 is offered. The name is captured from the outer method, so it stays advanced
            // across rounds.
            while (fileNamePaths.Exists(_ => _.Name.Equals(firstFileName)))
                firstFileName = $"file-{++i}";

            // The yes-delete and no-use labels are passed along with the current default name.
            var resultFileName = await dialogService.DisplayPromptStringAsync(displayMessage
                , yesDelete
                , noUse
                , firstFileName
                , cancelButtonTitle: shouldCancelButtonTitleOnStart || !isFirstFileNamePath ? "OK" : null
                , onPreCancel: async (_) =>
                {
                    // The cancel action deletes the first file listed in the folder;
                    // RecallCancelAction is set when the delete fails.
                    bool deleted = await cloudSyncProvider.DeleteAsync(fileNamePaths[0].Path);

                    return new CancelActionResult() { RecallCancelAction = !deleted };
                }
                , onCancelActionInOtherThread: (_) => fileNamePaths);

            // Maps the dialog result: a cancel result with RecallCancelAction true ends the loop
            // with its Value as the FileNamePath, one with it false asks again, and any other
            // result is taken as the typed name.
            return resultFileName is CancelInputActionResult cancelInputActionResult
                ? cancelInputActionResult.CancelActionResult.RecallCancelAction is true
                    ? (AskAgain: false, FileNamePath: cancelInputActionResult.CancelActionResult.Value as FileNamePath)
                    : (AskAgain: true, FileNamePath: null)
                : (AskAgain: false, FileNamePath: new FileNamePath { Name = resultFileName as string });
        }

        FileNamePath fileNamePath = null;
        bool askAgain2 = false;

        // Runs at least one round and stops at the first one that does not ask again.
        do
        {
            var result = await askAgain(cloudProvider, message, shouldCancelButtonTitleOnStart, cancelButtonTitleOnStart, fileNamePaths, dialogService);

            askAgain2 = result.AskAgain;
            fileNamePath = result.FileNamePath;
        } while (askAgain2);

        return fileNamePath;
    }

    /// <summary>
    /// ORs together the flags whose member names match the checked options, skipping names that do
    /// not parse; an empty array gives 0. For example, Preferences and ECFiles give Preferences |
    /// ECFiles.
    /// </summary>
    private static SettingsImportOptions GetImportOptions(MultipleOptionItem[] multipleOptions)
    {
        SettingsImportOptions importOptions = 0;

        foreach (var option in multipleOptions)
            if (Enum.TryParse(option.Name, out SettingsImportOptions parsedOption))
                importOptions |= parsedOption;

        return importOptions;
    }
}

public partial class SettingsViewModel
{
    /// <summary>
    /// Raised to show the settings page at an index, animated or not; the settings view shows it.
    /// </summary>
    public event Func<int, bool, Task> PageSelectionRequested;

    /// <summary>
    /// With no subscriber, this returns an already completed task.
    /// </summary>
    private Task SelectPageAsync(int pageIndex, bool animated) => PageSelectionRequested?.Invoke(pageIndex, animated) ?? Task.CompletedTask;

    [RelayCommand]
    private async Task ShowMenuAsync()
    {
        // Shows page index 0 without animation.
        SelectPageAsync(0, false);

        await Task.CompletedTask;
    }

    [RelayCommand]
    private async Task SetupNewAdapterAsync()
    {
        // The permission result is ignored; the setup assistant then sets the adapter up.
        await messenger.CheckPermissionRequestAsync<UsbAccessMessage, UsbAccessMessageRequest, UsbAccessMessageRequest.Request, UsbAccessMessageRequest.Result>(new UsbAccessMessageRequest.Request { HttpAddress = WebServices.WebServices.DefaultAddress });
        // Opens the setup assistant through the navigation service's view once the access request
        // has completed, passing false.
        await navigationService.View.OpenSetupAssistantAsync(false);
    }
}
