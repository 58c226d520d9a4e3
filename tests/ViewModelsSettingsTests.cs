/*
 * Drives the settings and setup view models through the services the app wires them to. Answers.Of
 * stands in for each interface, recording its calls and returning canned results keyed by member
 * name. Each test works in its own temporary directory. Persistence is proved by building fresh
 * Preferences, services or managers over the same storage and reading the values back. Navigation
 * is replaced by small classes that build the next page's view model, play the user's input and
 * return its result. A CustomerSupportService subclass records outgoing mail instead of sending
 * it.
 */
using CommunityToolkit.Mvvm.Messaging;
using WelmeBex.AppCore.CarScreen;
using WelmeBex.AppCore.Primitives;
using WelmeBex.AppCore.Services;
using WelmeBex.InAppPurchasing;
using WelmeBex.OBD2.Enhanced;
using WelmeBex.Utilities.VehicleManagement;
using WelmeBex.Utilities.VehicleReporting;
using WelmeBex.Mvvm.ViewModels.Settings;
using WelmeBex.Mvvm.ViewModels.Setup;
using WelmeBex.OBD2.Units;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Parameters;
using AppResources = WelmeBex.Resources.AppResources;
using Preferences = WelmeBex.Utilities.Settings.Preferences;
using WelmeBex.InAppPurchasing;
using WelmeBex.Mvvm.ViewModels.Settings.Appearance;
using WelmeBex.Utilities.Services;
using WelmeBex.Utilities.Settings;
using Xunit;

namespace WelmeBex.Tests;

/// <summary>
/// The settings screens' view models, joined as the app's navigation joins them.
/// </summary>
public class ViewModelsSettingsTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for every test, so each test gets a directory of its own, and
    /// Dispose removes it afterwards.
    /// </summary>
    private readonly string directory = Directory.CreateTempSubdirectory().FullName;

    /// <summary>
    /// UserPIDManager is initialized through its type rather than an instance, so its setup
    /// outlives this object unless it is undone here. It is uninitialized before the folder it was
    /// pointed at is deleted.
    /// </summary>
    public void Dispose()
    {
        UserPIDManager.Uninitialize();
        Directory.Delete(directory, true);
    }

    [Fact]
    public async Task UserDefinedPidIsCreatedAndAMalformedEquationRefused()
    {
        // Runs before anything constructs or reads a Preferences.
        ServicesTests.PlatformPreferences.Install();
        UserPIDManager.Initialize(directory);
        var dialogs = Answers.Of<IDialogService>();
        var navigation = Answers.Of<INavigationService>();
        var editor = new PidEditorNavigation(dialogs);
        // A "get_" prefix keys the property getter, so reading navigation.Settings returns the
        // editor stub below.
        Answers.For(navigation).Results["get_" + nameof(INavigationService.Settings)] = editor;
        var viewModel = new UserDefinedPidsViewModel(new ScanTool(), navigation, dialogs, Answers.Of<IErrorService>(), new Preferences());

        // The unbalanced parenthesis makes the equation unparseable. The view model must then
        // raise the InvalidEquationTitle alert and add no group.
        editor.User = pid => { pid.Name = "Boost"; pid.Equation = "(A*256+"; };
        await viewModel.CreateNewPidCommand.ExecuteAsync(null);
        Assert.Empty(viewModel.PIDGroups);
        Assert.Contains(Answers.For(dialogs).Calls, call => call.Name == nameof(IDialogService.DisplayOKAlert) && (string)call.Args[0]! == AppResources.InvalidEquationTitle);

        // With category "Engine" the row's GroupName comes out as "/Engine", leading slash
        // included, as the assertion below requires.
        editor.User = pid => { pid.Name = "Boost"; pid.Category = "Engine"; pid.Equation = "(A*256+B)/100"; };
        await viewModel.CreateNewPidCommand.ExecuteAsync(null);
        // The nested Single calls require exactly one group holding exactly one row.
        var row = Assert.Single(Assert.Single(viewModel.PIDGroups));
        Assert.Equal(("Boost", "/Engine"), (row.Name, row.GroupName));

        // Tearing the manager down and initializing it again over the same folder reloads from
        // disk. This proves the PID was written out, not only held in memory.
        UserPIDManager.Uninitialize();
        UserPIDManager.Initialize(directory);
        var stored = Assert.IsType<AdvancedUserPID>(Assert.Single(UserPIDManager.UserDefinedPIDs));
        Assert.Equal(("Boost", "(A*256+B)/100"), (stored.Name, stored.Formula.Equation));
    }

    [Fact]
    public async Task UnitsChosenInTheSetupAssistantAreKept()
    {
        ServicesTests.PlatformPreferences.Install();
        var scanTool = new ScanTool();
        var dialogs = Answers.Of<IDialogService>();
        var paths = Answers.Of<IFilePathService>();
        // An existing custom units file, which choosing a built-in system must remove (checked
        // after the English choice).
        var customUnits = Path.Combine(directory, "units.xml");
        Answers.For(paths).Results["get_" + nameof(IFilePathService.UnitSystemConfigurationFilePath)] = customUnits;
        File.WriteAllText(customUnits, "");
        var units = new SetupAssistantUnitsViewModel(scanTool, new Preferences(), paths, dialogs, new InlineMainThread(), Answers.Of<IErrorService>());

        // The English choice is applied at once, with no confirmation. Preferences and the scan
        // tool's units both change, and the custom file is deleted.
        units.HandleItemSelectedCommand.Execute(units.Items.Single(item => item.Value == UnitSystem.English));
        Assert.Equal(UnitSystem.English, new Preferences().UnitSystem);
        Assert.Equal(UnitSystem.English, scanTool.Units.UnitSystem);
        Assert.False(File.Exists(customUnits));

        // Metric asks first; a refusal keeps English.
        units.HandleItemSelectedCommand.Execute(units.Items.Single(item => item.Value == UnitSystem.Metric));
        // The Metric choice goes through a confirmation dialog. No yes answer is configured on the
        // dialog stub here, which the test reads as a refusal. The command was started with
        // Execute, not awaited, so the delay lets the asynchronous handler finish before the
        // checks.
        await Task.Delay(100);
        Assert.Equal(UnitSystem.English, new Preferences().UnitSystem);
        Assert.Equal(UnitSystem.English, units.SelectedItem.Value);
    }

    [Fact]
    public async Task VehicleProfileIsAddedEditedAndKept()
    {
        ServicesTests.PlatformPreferences.Install();
        var dialogs = Answers.Of<IDialogService>();
        var navigation = Answers.Of<INavigationService>();
        // Supplies the name and VIN that the manual add page returns when the editor's add command
        // navigates there.
        var adding = new AddVehicleNavigation();
        Answers.For(navigation).Results["get_" + nameof(INavigationService.VehicleEditor)] = adding;
        var vehicles = new VehicleManagementService(dialogs, navigation, Answers.Of<IInAppPurchaseService>());
        // Starts from an empty vehicle database in the temporary directory, which the first
        // assertion relies on.
        await vehicles.InitializeAsync(directory, "WelmeBex");
        var editor = new VehicleEditorViewModel(vehicles, new ScanTool(), new Preferences(), null!, Answers.Of<IEnhancedDiagnosticService>(), Answers.Of<IErrorService>(),
            dialogs, navigation, new InlineMainThread(), null!, Answers.Of<IClipboardService>());
        await editor.OnPageAppearingAsync();
        Assert.True(editor.HasNoVehiclesInVehicleDatabase);

        // Runs the add flow through AddVehicleNavigation, which stores a vehicle named "Work
        // truck".
        await editor.addVehicleCommand.ExecuteAsync(null);
        // The vehicle added, the user comes back to the editor.
        await editor.OnPageAppearingAsync();
        Assert.Equal(("Work truck", "1FTFW1ET5DFC10312"), (editor.VehicleName, editor.Vin));
        editor.Year = "2013";
        editor.Make = "Ford";
        editor.Model = "F-150";
        // The editor takes these values as text. The stored vehicle holds them as numbers, so
        // "2013" becomes 2013 and "3500" becomes 3500.0.
        editor.EngineSize = "3500";
        editor.FuelTankCapacity = "5000";
        // Leaving the page is what saves the edited fields. The service built next reads them back
        // from the same directory.
        await editor.OnPageDisappearingAsync();

        // A second service over the same directory stands in for an app restart. Its one vehicle
        // must also be the active one.
        var restarted = new VehicleManagementService(dialogs, navigation, Answers.Of<IInAppPurchaseService>());
        await restarted.InitializeAsync(directory, "WelmeBex");
        Vehicle kept = Assert.Single(restarted.GetVehicles());
        Assert.Equal(kept.Id, restarted.ActiveVehicle.Id);
        Assert.Equal(("Work truck", 2013, "Ford", "F-150", 3500.0, 600.0), (kept.Name, kept.Year, kept.Make, kept.Model, kept.DisplacementCcPerRev, kept.FuelTankCapacity));
    }

    [Fact]
    public async Task SupportedPidsAreShownPerEcuOnceConnected()
    {
        ServicesTests.PlatformPreferences.Install();
        var dialogs = Answers.Of<IDialogService>();
        var navigation = Answers.Of<INavigationService>();
        var viewer = Answers.Of<IVehicleEditorNavigation>();
        Answers.For(navigation).Results["get_" + nameof(INavigationService.VehicleEditor)] = viewer;
        var scanTool = new ScanTool();
        var editor = new VehicleEditorViewModel(Answers.Of<IVehicleManagementService>(), scanTool, new Preferences(), null!, Answers.Of<IEnhancedDiagnosticService>(), Answers.Of<IErrorService>(),
            dialogs, navigation, new InlineMainThread(), null!, Answers.Of<IClipboardService>());

        // Before any connection, the command shows an alert whose second argument is the
        // not-connected message, and it never calls the viewer.
        await editor.displaySupportedSaePidsCommand.ExecuteAsync(null);
        Assert.Equal(AppResources.SupportedPidsNotConnectedMessage, Answers.For(dialogs).Calls.Single().Args[1]);
        Assert.Empty(Answers.For(viewer).Calls);

        // The demo connection must answer as a single ECU whose supported PIDs include engine RPM,
        // as the assertions below require.
        await scanTool.Connection.ConnectAsync(WelmeBex.OBD2.Communications.InterfaceCommunicationType.DemoMode, null);
        await editor.displaySupportedSaePidsCommand.ExecuteAsync(null);
        // The viewer receives one argument: the list of per-ECU view models.
        var ecu = Assert.Single((List<EcuSupportedItemsViewModel>)Answers.For(viewer).Calls.Single().Args[0]!);
        Assert.Contains(PID.SAE.EngineRPM.Name, ecu.Items);
    }

    /// <summary>
    /// Opens the page that adds a vehicle as the app's navigation does, where the user types a
    /// name and VIN and taps OK.
    /// </summary>
    private sealed class AddVehicleNavigation : IVehicleEditorNavigation
    {
        /// <summary>
        /// Fills in the manual add page's name and VIN, runs OK, and returns the Result that OK
        /// leaves on the view model.
        /// </summary>
        public async Task<ManuallyAddVehicleResult> OpenManuallyAddVehiclePageAsync()
        {
            var adding = new ManuallyAddVehicleViewModel(Answers.Of<IDialogService>(), Answers.Of<IErrorService>()) { VehicleName = "Work truck", VehicleVin = "1FTFW1ET5DFC10312" };
            // A handler that does nothing stands in for the page closing when OK succeeds.
            adding.CloseRequested += (_, _) => Task.CompletedTask;
            await adding.OKCommand.ExecuteAsync(null);
            return adding.Result!;
        }

        /// <summary>
        /// Every other navigation throws, so any unexpected page opening fails the test.
        /// </summary>
        public Task OpenVehicleEditorAsync(bool displayModal) => throw new NotSupportedException();
        public Task OpenEnhancedNetworkViewerAsync(Vehicle vehicle, EnhancedDiagnostic diagnostic) => throw new NotSupportedException();
        public Task OpenEnhancedFeatureViewerAsync(EnhancedDiagnostic diagnostic) => throw new NotSupportedException();
        public Task OpenSupportedPidsViewerAsync(List<EcuSupportedItemsViewModel> supportedSaePids) => throw new NotSupportedException();
    }

    /// <summary>
    /// Opens the user PID editor as the app's settings navigation does, with the user's typing,
    /// then OK; an editor that stays open is cancelled.
    /// </summary>
    private sealed class PidEditorNavigation(IDialogService dialogs) : ISettingsNavigation
    {
        /// <summary>
        /// Plays the user's typing into the editor. The default changes nothing.
        /// </summary>
        public Action<UserDefinedPidEditorViewModel> User { get; set; } = _ => { };

        /// <summary>
        /// Loads the PID into the editor, applies User's edits, then presses OK. A valid PID makes
        /// OK raise CloseRequested. An invalid one leaves the editor open, and it is then
        /// cancelled, so the method returns null. The view model then adds nothing, which is why
        /// the malformed equation leaves PIDGroups empty.
        /// </summary>
        public async Task<AdvancedUserPID?> OpenUserPIDEditorAsync(AdvancedUserPID pid, bool isNewPid)
        {
            var editor = new UserDefinedPidEditorViewModel(new ScanTool(), Answers.Of<INavigationService>(), dialogs, Answers.Of<IErrorService>());
            bool closed = false;
            editor.CloseRequested += (_, _) => { closed = true; return Task.CompletedTask; };
            editor.SetPid(pid, isNewPid);
            User(editor);
            await editor.OKCommand.ExecuteAsync(null);
            if (!closed)
                await editor.CancelCommand.ExecuteAsync(null);
            // On success the edited PID goes back through ExistingPid.
            return editor.IsCanceled ? null : editor.ExistingPid;
        }

        public Task OpenPurchaseExtrasPageAsync() => throw new NotSupportedException();
        public Task OpenExtrasCategoryPageAsync(InAppProductCategoryViewModel category, string? productIdentifier = null) => throw new NotSupportedException();
        public Task OpenExtrasProductPageAsync(IInAppProductViewModel product) => throw new NotSupportedException();
        public Task OpenCarScreenScreensConfigurationPageAsync() => throw new NotSupportedException();
        public Task OpenCarScreenConfigurationPageAsync(CarScreenLoggableItemConfiguration configuration) => throw new NotSupportedException();
        public Task OpenAlertsConfigurationPageAsync() => throw new NotSupportedException();
    }

    [Fact]
    public async Task LayoutIsKeptOnlyWhenTheRestartIsAgreed()
    {
        ServicesTests.PlatformPreferences.Install();
        // Starts from NavigationPage so that a refused change has something to revert to.
        var preferences = new Preferences { AppNavigationMode = AppNavigationMode.NavigationPage };
        var dialogs = Answers.Of<IDialogService>();
        var layout = new LayoutAppearanceViewModel(preferences, Answers.Of<IDeviceInformationService>(), dialogs, Answers.Of<IErrorService>());

        layout.SelectedNavigationMode = AppNavigationMode.Shell;
        // No yes answer is configured, so applying is taken as refused, and the selection reverts
        // to the stored mode.
        await layout.ApplyChangesCommand.ExecuteAsync(null);
        Assert.Equal(AppNavigationMode.NavigationPage, layout.SelectedNavigationMode);

        // Keyed by method name without the "get_" prefix, this makes the yes/no alert return true,
        // agreeing to the restart.
        Answers.For(dialogs).Results[nameof(IDialogService.DisplayYesNoAlert)] = true;
        layout.SelectedNavigationMode = AppNavigationMode.Shell;
        await layout.ApplyChangesCommand.ExecuteAsync(null);
        // A fresh Preferences reads the stored value, proving the change was saved and not only
        // selected.
        Assert.Equal(AppNavigationMode.Shell, new Preferences().AppNavigationMode);
        // Restores the mode, since preference storage outlives this test.
        preferences.AppNavigationMode = AppNavigationMode.NavigationPage;
    }

    /// <summary>
    /// A row of Appearance > Navigation dragged (taken out and put in at its new place, as a platform's
    /// drag does) sets the launcher's page order as the page is left.
    /// </summary>
    [Fact]
    public void NavigationOrderDraggedIsSavedAsThePageIsLeft()
    {
        ServicesTests.PlatformPreferences.Install();
        // The launcher manager reads and writes its page order through Preferences.
        var launcher = new OBDFusion.Services.MauiLauncherPageManager(new Preferences(), Answers.Of<IDeviceInformationService>(), Answers.Of<IErrorService>(), null!);
        var viewModel = new NavigationAppearanceViewModel(launcher, Answers.Of<IErrorService>());
        // Removing the last item and inserting it at index 0 mirrors how a drag reorders the list.
        var last = viewModel.Items[^1];

        viewModel.Items.Remove(last);
        viewModel.Items.Insert(0, last);
        // The order is written to the launcher only here, as the page is left.
        viewModel.OnNavigatedFrom();

        Assert.Equal(last.Id, launcher.AllLauncherItems.First().Id);
        // Puts back the default order so later tests do not see the dragged one.
        launcher.ResetPageOrder();
    }

    /// <summary>
    /// An export carries the preferences, the user PIDs and the cloud sign-ins, not the copies of earlier
    /// exports kept beside them; an import brings each back.
    /// </summary>
    [Fact]
    public async Task SettingsExportedAreImportedIntoTheirFolders()
    {
        ServicesTests.PlatformPreferences.Install();
        var preferences = new Preferences { UnitSystem = UnitSystem.English };
        // Folders rooted in the temporary directory, so the cloud sign-in and UserPIDs folders
        // below sit under it.
        var settings = new ApplicationSettings(preferences, new InAppPurchasingTests.AppFolders(directory));
        var login = Path.Combine(directory, "CloudSync", "dropbox", "dropbox.json");
        var userPid = Path.Combine(Directory.CreateDirectory(Path.Combine(directory, "UserPIDs")).FullName, "Boost.2upid");
        Directory.CreateDirectory(Path.GetDirectoryName(login)!);
        File.WriteAllText(login, "{}");
        // A file beside the sign-in, standing for an earlier export. The log's "CloudSettings: 1
        // files" shows it is left out.
        File.WriteAllText(Path.Combine(directory, "CloudSync", "dropbox", "dbx-1"), "an earlier export");
        File.WriteAllText(userPid, "Boost");
        var parts = SettingsImportOptions.Preferences | SettingsImportOptions.CloudSettings | SettingsImportOptions.Parameters;

        // The export also includes Settings, but the import asks only for the three parts. The log
        // therefore holds three lines, in the order Preferences, CloudSettings, Parameters.
        using var archive = await settings.ExportEverythingAsync(parts | SettingsImportOptions.Settings, null, default);
        // Deletes the files and changes the unit system, so that only the import can bring them
        // back.
        Directory.Delete(Path.Combine(directory, "CloudSync"), true);
        File.Delete(userPid);
        preferences.UnitSystem = UnitSystem.Metric;
        var log = await settings.ImportEverythingAsync(archive, parts, null, default);

        Assert.Equal(("{}", "Boost"), (File.ReadAllText(login), File.ReadAllText(userPid)));
        Assert.Equal(UnitSystem.English, preferences.UnitSystem);
        Assert.Equal(["Preferences: 1 files", "CloudSettings: 1 files", "Parameters: 1 files"], log);
    }

    /// <summary>
    /// Settings exported while Metric or English was chosen hold no custom unit system: imported, they leave
    /// the unit system exported, so the folder's custom one goes.
    /// </summary>
    [Fact]
    public async Task SettingsImportedWithoutACustomUnitSystemDeleteTheFoldersOne()
    {
        var folders = new InAppPurchasingTests.AppFolders(directory);
        var settings = new ApplicationSettings(new Preferences(), folders);
        // Exported while no custom units file exists. The file is written only after the export.
        using var archive = await settings.ExportEverythingAsync(SettingsImportOptions.Settings, null, default);
        var custom = folders.GetConfigurationFilePath(ConfigurationFileDesignations.UnitSystem);
        File.WriteAllText(custom, "<units />");

        // Importing Settings without a custom unit system removes the one written after the
        // export.
        await settings.ImportEverythingAsync(archive, SettingsImportOptions.Settings, null, default);

        Assert.False(File.Exists(custom));
    }

    /// <summary>
    /// An imported Preferences part leaves each setting as exported: one that the export doesn't hold (left at
    /// its default there) is back at its default, its change announced.
    /// </summary>
    [Fact]
    public async Task PreferencesImportedPutASettingTheExportDoesntHoldBackAtItsDefault()
    {
        ServicesTests.PlatformPreferences.Install();
        // Removes the stored key so the export holds no UnitSystem entry. The assertion below
        // expects the default to be Metric.
        Microsoft.Maui.Storage.Preferences.Default.Remove(nameof(Preferences.UnitSystem));
        var preferences = new Preferences();
        var settings = new ApplicationSettings(preferences, new InAppPurchasingTests.AppFolders(directory));
        using var archive = await settings.ExportEverythingAsync(SettingsImportOptions.Preferences, null, default);
        preferences.UnitSystem = UnitSystem.English;
        var changed = new List<string>();
        // The list is registered as the recipient. The messenger holds it weakly, and the local
        // variable keeps it alive through the import.
        WeakReferenceMessenger.Default.Register<PreferenceChangedMessage>(changed, (_, message) => changed.Add(message.PreferenceKey));

        // The export lacks UnitSystem, so the import must reset it from English back to its
        // default and announce the change.
        await settings.ImportEverythingAsync(archive, SettingsImportOptions.Preferences, null, default);

        Assert.Equal(UnitSystem.Metric, preferences.UnitSystem);
        Assert.Contains(nameof(Preferences.UnitSystem), changed);
    }

    /// <summary>
    /// Reports that mail can be sent and records each message instead of sending it. It supplies
    /// fixed device details so the body can be checked. The dialog service defaults to a fresh stub
    /// when none is passed.
    /// </summary>
    private sealed class MailingSupport(IAppInformationService appInformation, IVehicleManagementService vehicles, IDirectoryService folders, IDialogService? dialogs = null)
        : CustomerSupportService(new Preferences(), null!, appInformation, vehicles, dialogs ?? Answers.Of<IDialogService>(), folders, Answers.Of<IInAppPurchaseService>(), Answers.Of<IErrorService>())
    {
        public List<(List<string> To, string Subject, string Body, string[] Attachments)> Mails { get; } = [];

        public override bool CanSendEmail => true;

        /// <summary>
        /// Keeps the arguments exactly as the support service built them, for the assertions.
        /// </summary>
        protected override Task SendEmailMessageAsync(List<string> toAddresses, string subject, string body, string[] attachmentFilePaths = null!)
        {
            Mails.Add((toAddresses, subject, body, attachmentFilePaths));
            return Task.CompletedTask;
        }

        protected override Dictionary<string, string> GetPlatformDeviceInformation() => new() { ["Model"] = "Test device" };
    }

    [Fact]
    public async Task DebugLogIsMailedWithTheDeviceAndVehicle()
    {
        var vehicles = Answers.Of<IVehicleManagementService>();
        // The active vehicle getter returns "Test car", whose name must appear in the mail body.
        Answers.For(vehicles).Results["get_" + nameof(IVehicleManagementService.ActiveVehicle)] = new Vehicle { Id = "1", Name = "Test car" };
        // The debug log in the folders' root is the single attachment expected below.
        File.WriteAllText(Path.Combine(directory, "FieldLoggerDebug.log"), "debug");
        var support = new MailingSupport(new InAppPurchasingTests.AppInformation(), vehicles, new InAppPurchasingTests.AppFolders(directory));

        await support.SendDebugLogAsync();

        var mail = Assert.Single(support.Mails);
        // The debug log always goes to the one fixed debug address.
        Assert.Equal(["debug@carsoftware.example"], mail.To);
        Assert.Contains("Test car", mail.Body);
        Assert.Contains("Test device", mail.Body);
        Assert.Single(mail.Attachments);
    }

    [Fact]
    public async Task SetupAssistantContactSupportMailsTheProblemTheUserDescribes()
    {
        var dialogs = Answers.Of<IDialogService>();
        // The yes/no prompt is agreed to. The contact information prompt has no configured result
        // yet, so the first attempt mails nothing.
        Answers.For(dialogs).Results[nameof(IDialogService.DisplayYesNoAlert)] = true;
        var support = new MailingSupport(new InAppPurchasingTests.AppInformation(), Answers.Of<IVehicleManagementService>(), new InAppPurchasingTests.AppFolders(directory), dialogs);
        var viewModel = new SetupAssistantContactSupportViewModel(dialogs, null!, support, Answers.Of<IErrorService>());
        // Sets the interface type and flag that the support request is made for.
        viewModel.Initialize(WelmeBex.OBD2.Communications.InterfaceCommunicationType.Wifi, false);

        await viewModel.contactSupportCommand.ExecuteAsync(null);
        Assert.Empty(support.Mails);

        // Once the prompt returns a description, the mail's body carries it.
        Answers.For(dialogs).Results[nameof(IDialogService.DisplayContactSupportInformationPromptAsync)] = new ContactSupportInformation { ProblemDescription = "No answer from the adapter" };
        await viewModel.contactSupportCommand.ExecuteAsync(null);
        Assert.Contains("No answer from the adapter", Assert.Single(support.Mails).Body);
    }
}
