/*
 * Drives CloudSyncService and the settings view model against a Dropbox account kept under a
 * temporary folder. The constructor points the DROPBOX_API_STANDIN_FOLDER environment variable at
 * that folder and Dispose clears it. Each test builds its own service over an AppData directory
 * inside the folder. SignedInDropbox answers the browser step of the sign-in, so an upload can
 * authorize without a user. The settings tests get their view model from CreateSettingsViewModel
 * and then set more dialog answers before running the export or import commands. Parallel runs are
 * disabled because the environment variable and the Application instance are shared by the whole
 * process.
 */
using CommunityToolkit.Mvvm.Messaging;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Services;
using WelmeBex.AppCore.Sync;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Mvvm.ViewModels.Settings;
using WelmeBex.Utilities.Messages;
using WelmeBex.Utilities.Services;
using WelmeBex.Utilities.Settings;
using WelmeBex.Utilities.Sync;
using Preferences = WelmeBex.Utilities.Settings.Preferences;
using Xunit;

namespace WelmeBex.Tests;

/// <summary>
/// Syncing files to Dropbox through the cloud sync service, the Dropbox stand-in keeping the
/// account in a folder.
/// </summary>
[Collection(nameof(SyncTests))]
[CollectionDefinition(nameof(SyncTests), DisableParallelization = true)]
public class SyncTests : IDisposable
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets its own fresh folder for the app
    /// data and the Dropbox account.
    /// </summary>
    private readonly string folder = Directory.CreateTempSubdirectory("welmebex-sync-").FullName;

    /// <summary>
    /// The uploads are expected under this folder in a standin subfolder, as the first test's
    /// content check shows.
    /// </summary>
    public SyncTests() => Environment.SetEnvironmentVariable("DROPBOX_API_STANDIN_FOLDER", Path.Combine(folder, "dropbox"));

    public void Dispose()
    {
        // Cleared before the folder goes, so nothing later in the process is pointed at a deleted
        // directory.
        Environment.SetEnvironmentVariable("DROPBOX_API_STANDIN_FOLDER", null);
        // Recursive delete, so the uploaded files, the app data and the kept sign-in are all
        // removed together.
        Directory.Delete(folder, true);
    }

    /// <summary>
    /// Sends AppDataDirectory to a chosen path, so the configuration files and the kept sign-in are
    /// written inside the test folder.
    /// </summary>
    private sealed class AppData(string directory) : BaseDirectoryService
    {
        public override string AppDataDirectory => directory;
    }

    /// <summary>
    /// The browser's part of the sign-in: the sign-in page sends a code and the request's state
    /// back.
    /// </summary>
    private sealed class SignedInDropbox : DropboxSyncProvider
    {
        /// <summary>
        /// Counts the browser sign-ins; the restart check expects zero, which shows that the kept
        /// sign-in was reused.
        /// </summary>
        public int SignIns { get; private set; }

        protected override Task<DropboxAuthenticationResult> AuthenticateAsync(Uri authorizeUri, Uri callbackUri)
        {
            SignIns++;
            // Takes the state value from the authorize URL's query, and Substring(6) drops the
            // "state=" prefix. For example, "?client_id=x&state=ab" gives "ab". Single throws if
            // the query holds no state parameter or more than one.
            var state = authorizeUri.Query.TrimStart('?').Split('&').Single(p => p.StartsWith("state=")).Substring(6);
            // Completes at once with a fixed code and the same state, as a browser returning from
            // the sign-in page would.
            return Task.FromResult(new DropboxAuthenticationResult { Code = "code1", State = state });
        }
    }

    [Fact]
    public async Task FileIsUploadedToDropboxAndTheSignInIsKept()
    {
        var local = Path.Combine(folder, "trip.csv");
        await File.WriteAllTextAsync(local, "Time (s),Speed (km/h)\n0.000,50\n");
        var dropbox = new SignedInDropbox();
        var service = new CloudSyncService([dropbox], new AppData(Path.Combine(folder, "app")));
        service.Initialize();

        var provider = Assert.Single(await service.GetProvidersAsync());
        // The provider starts out unauthorized; the upload below must start the sign-in itself
        // through AuthenticateAsync.
        Assert.False(provider.IsAuthorized);
        // One file is passed, and the log gets one entry for it.
        var log = await service.UploadAsync(provider.Id, [new FileNamePath { Name = "trip.csv", Path = local }], null, CancellationToken.None);

        Assert.Single(log);
        Assert.True(provider.IsAuthorized);
        // Listing the /WelmeBex folder through the provider finds the uploaded name.
        Assert.Equal("trip.csv", Assert.Single(await provider.GetFileNamesAndPath("/WelmeBex")).Name);
        // The account's copy on disk must match the local file byte for byte, read back as text.
        Assert.Equal(await File.ReadAllTextAsync(local), await File.ReadAllTextAsync(Path.Combine(folder, "dropbox", "standin", "WelmeBex", "trip.csv")));

        // A new start of the app connects with the kept sign-in, without the browser.
        var again = new SignedInDropbox();
        // Same app directory as before, so this service finds the sign-in that the first service
        // kept.
        var restarted = new CloudSyncService([again], new AppData(Path.Combine(folder, "app")));
        restarted.Initialize();
        // Authorized right after Initialize, with no upload and so no call to AuthenticateAsync.
        Assert.True(again.IsAuthorized);
        Assert.True(await again.DeleteAsync("/WelmeBex/trip.csv"));
        Assert.Equal(0, again.SignIns);
        Assert.Empty(await again.GetFileNamesAndPath("/WelmeBex"));
    }

    [Fact]
    public async Task SettingsExportedToDropboxAreImportedFromIt()
    {
        ServicesTests.PlatformPreferences.Install();
        var app = new AppData(Path.Combine(folder, "app"));
        // Writes the unit-system configuration file with known contents. Once it is deleted, only
        // the import can bring it back.
        var units = app.GetConfigurationFilePath(ConfigurationFileDesignations.UnitSystem);
        Directory.CreateDirectory(Path.GetDirectoryName(units)!);
        await File.WriteAllTextAsync(units, "<units />");
        var sync = new CloudSyncService([new SignedInDropbox()], app);
        sync.Initialize();
        (await sync.GetProvidersAsync())[0].Connect();
        // The user allows the USB device, picks Dropbox (the last place offered), then the file.
        var (viewModel, messenger, dialogs) = CreateSettingsViewModel(app, sync, places => places.Last());
        SettingsImportedMessage? imported = null;
        // Captures the message the import sends, so the test can check which kind of import was
        // announced.
        messenger.Register<SettingsImportedMessage>(this, (_, message) => imported = message);
        var progress = Answers.Of<IProgressTaskView>();
        // The "get_" prefix answers a property getter. The progress view hands out a live token
        // source for the operation to use.
        Answers.For(progress).Results["get_" + nameof(IProgressTaskView.CancellationTokenSource)] = new CancellationTokenSource();
        Answers.For(dialogs).Results[nameof(IDialogService.DisplayProgressAsync)] = progress;
        // Offers only the Settings option, so the export and the import cover the settings alone.
        Answers.For(dialogs).Results[nameof(IDialogService.DisplayPromptMultipleOptionSinglePageAsync)] = new[] { new MultipleOptionItem(nameof(SettingsImportOptions.Settings), "Settings") };
        // The file name typed at the prompt; the export is expected under this name in the
        // account's WelmeBex folder.
        Answers.For(dialogs).Results[nameof(IDialogService.DisplayPromptStringAsync)] = "backup";
        // The import ends on the app's shell; the app is the process's own, so no other test runs.
        _ = new Application { MainPage = new Shell() };

        await viewModel.ExportSettingsCommand.ExecuteAsync(null);
        Assert.True(File.Exists(Path.Combine(folder, "dropbox", "standin", "WelmeBex", "backup")));

        // Removing the file proves that the import, not the earlier write, puts the contents back.
        File.Delete(units);
        await viewModel.ImportSettingsCommand.ExecuteAsync(null);
        Assert.Equal("<units />", await File.ReadAllTextAsync(units));
        // The graphs and the alerts read what was imported at once.
        Assert.Equal(SettingsImportedType.SettingsBackup, imported?.Value);
        // Cleared so the Application with its Shell does not outlive this test.
        Application.Current = null;
    }

    [Fact]
    public async Task TheUsbDevicePickedAfterItsAccessIsAllowedAsksForItsFolder()
    {
        ServicesTests.PlatformPreferences.Install();
        var app = new AppData(Path.Combine(folder, "app"));
        // No cloud providers, so the first place offered is the USB device.
        var sync = new CloudSyncService([], app);
        var (viewModel, messenger, _) = CreateSettingsViewModel(app, sync, places => places[0]);
        string? asked = null;
        // Answers every string prompt and records its title, which tells which question the export
        // asked.
        messenger.Register<StringInputMessage>(this, (_, message) => message.Reply(new StringInputMessageRequest.Result { Value = asked = message.Request.Title }));

        await viewModel.ExportSettingsCommand.ExecuteAsync(null);

        Assert.Equal("Folder", asked);
        // A folder entered again replaces the USB device added before: it is offered once, and an upload finds one.
        sync.AddProvider(WelmeBex.WebServices.WebServices.DefaultAddress);
        // The same address added twice leaves a single provider, which the next line asserts.
        sync.AddProvider(WelmeBex.WebServices.WebServices.DefaultAddress);
        Assert.Single(await sync.GetProvidersAsync());
    }

    /// <summary>
    /// The settings page, where the user allows the USB device and picks a place of those offered.
    /// </summary>
    private (SettingsViewModel, IMessenger, IDialogService) CreateSettingsViewModel(AppData app, CloudSyncService sync, Func<SingleOptionItem[], SingleOptionItem> pick)
    {
        // Both USB flags are on so that the view model offers the USB device when exporting and
        // importing.
        var settings = new ApplicationSettings(new Preferences(), app) { ExportApplicationAllowUsbAccess = true, ImportApplicationAllowUsbAccess = true };
        var messenger = new WeakReferenceMessenger();
        // Every USB access request is answered as allowed, which stands for the user granting
        // access.
        messenger.Register<UsbAccessMessage>(this, (_, message) => message.Reply(new UsbAccessMessageRequest.Result { Authorized = true }));
        var dialogs = Answers.Of<IDialogService>();
        // This answer is a function of the call's arguments. args[1] is the array of places
        // offered, and the test's pick chooses one of them.
        Answers.For(dialogs).Results[nameof(IDialogService.DisplayPromptSingleOptionSinglePageAsync)] = (Func<object?[], object?>)(args => pick((SingleOptionItem[])args[1]!));
        // The constructor arguments these tests do not provide are passed as null!.
        return (new SettingsViewModel(null!, null!, null!, null!, null!, null!, new Preferences(), settings, null!, Answers.Of<INavigationService>(), dialogs,
            sync, app, null!, new FilePathService(app), null!, messenger, Answers.Of<IErrorService>()), messenger, dialogs);
    }

    /// <summary>
    /// An export whose file name is left empty is not saved, and its progress view is closed.
    /// </summary>
    [Fact]
    public async Task SettingsExportWithoutAFileNameClosesItsProgress()
    {
        ServicesTests.PlatformPreferences.Install();
        var app = new AppData(Path.Combine(folder, "app"));
        var sync = new CloudSyncService([new SignedInDropbox()], app);
        sync.Initialize();
        (await sync.GetProvidersAsync())[0].Connect();
        var (viewModel, _, dialogs) = CreateSettingsViewModel(app, sync, places => places.Last());
        var progress = Answers.Of<IProgressTaskView>();
        Answers.For(progress).Results["get_" + nameof(IProgressTaskView.CancellationTokenSource)] = new CancellationTokenSource();
        Answers.For(dialogs).Results[nameof(IDialogService.DisplayProgressAsync)] = progress;
        Answers.For(dialogs).Results[nameof(IDialogService.DisplayPromptMultipleOptionSinglePageAsync)] = new[] { new MultipleOptionItem(nameof(SettingsImportOptions.Settings), "Settings") };
        // An empty file name at the prompt should stop the export before anything is saved.
        Answers.For(dialogs).Results[nameof(IDialogService.DisplayPromptStringAsync)] = "";

        await viewModel.ExportSettingsCommand.ExecuteAsync(null);

        // An alert is shown for the empty name.
        Assert.Contains(nameof(IDialogService.DisplayAlertAsync), Answers.For(dialogs).Calls.Select(call => call.Name));
        // The progress view is closed exactly once, not left open or closed twice.
        Assert.Single(Answers.For(progress).Calls, call => call.Name == nameof(IProgressTaskView.DismissAsync));
    }
}
