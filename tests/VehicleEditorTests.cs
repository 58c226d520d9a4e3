/*
 * Tests the vehicle editor's view model against a real vehicle service whose make database is an
 * SQLite file written into a temporary add-on folder. Each test gets a fresh folder, database,
 * service and editor from the constructor, and Dispose deletes the folder. Dialogs and navigation
 * are recording proxies from Answers. A test scripts their answers before it runs an editor
 * command, then checks the calls they logged and the vehicles stored. Helpers add a vehicle and
 * make it active, script the single option selector, and poll for work the editor finishes after a
 * command returns.
 */
using SQLite;
using WelmeBex.AppCore.Primitives;
using WelmeBex.AppCore.Services;
using WelmeBex.InAppPurchasing;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Mvvm.ViewModels.Settings;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Communications;
using WelmeBex.Utilities;
using WelmeBex.Utilities.VehicleManagement;
using Xunit;
using AppResources = WelmeBex.Resources.AppResources;
using Preferences = WelmeBex.Utilities.Settings.Preferences;
using Toyota = WelmeBex.Enhanced.Toyota.Tables;

namespace WelmeBex.Tests;

/// <summary>
/// The vehicle editor over the app's vehicle service, a Toyota add-on's make database (2015 Toyota
/// Prius Three, 2015 Lexus RX 350) on the device.
/// </summary>
public class VehicleEditorTests : IDisposable
{
    /// <summary>
    /// Each test instance creates its own temporary folder for the add-on content and the vehicle
    /// database, so tests never share stored vehicles.
    /// </summary>
    private readonly string folder = Directory.CreateTempSubdirectory("vehicles").FullName;
    private readonly IDialogService dialogs = Answers.Of<IDialogService>();
    private readonly INavigationService navigation = Answers.Of<INavigationService>();
    private readonly IVehicleEditorNavigation editorNavigation = Answers.Of<IVehicleEditorNavigation>();
    /// <summary>
    /// The scan tool starts unconnected; tests that need readings connect it to the demo adapter
    /// themselves.
    /// </summary>
    private readonly ScanTool scanTool = new();
    private readonly VehicleManagementService vehicles;
    private readonly VehicleEditorViewModel editor;

    public VehicleEditorTests()
    {
        // Installs the platform preferences before the vehicle service and editor below are built.
        ServicesTests.PlatformPreferences.Install();
        // The layout the make helper looks under: one content folder per manufacturer beneath
        // AddOns/Content.
        string content = Directory.CreateDirectory(Path.Combine(folder, "AddOns", "Content", "Toyota")).FullName;
        // The manifest names the manufacturer, the one model year covered, and where its database
        // lies relative to the content folder; the database below is written under that name.
        File.WriteAllText(Path.Combine(content, "welmebex_enhanced_diagnostic_service_manifest.xml"), "<Manifest><Manufacturer>Toyota</Manufacturer><VehicleYears><Year>2015</Year></VehicleYears>" +
            "<DatabaseFileName>Toyota.db</DatabaseFileName><DatabaseDirectoryRelativePath>Toyota</DatabaseDirectoryRelativePath></Manifest>");
        // The using block closes this connection before the vehicle service opens the same file.
        using (var db = new SQLiteConnection(Path.Combine(content, "Toyota.db")))
        {
            db.CreateTables<Toyota.VehicleMake, Toyota.VehicleModel, Toyota.VehicleOption, Toyota.Vehicle>();
            // Seeds two makes and two models. Only the first vehicle row has an option, so the
            // second make's model offers none, which the first test relies on.
            db.InsertAll(new object[] { new Toyota.VehicleMake { Id = 1, Name = "Toyota" }, new Toyota.VehicleMake { Id = 2, Name = "Lexus" }, new Toyota.VehicleModel { Id = 1, Name = "Prius" },
                new Toyota.VehicleModel { Id = 2, Name = "RX 350" }, new Toyota.VehicleOption { Id = 1, Name = "Three" },
                new Toyota.Vehicle { Year = 2015, MakeId = 1, ModelId = 1, OptionId = 1 }, new Toyota.Vehicle { Year = 2015, MakeId = 2, ModelId = 2 } });
        }

        // A property read reaches the proxy as a call to its getter method, hence the get_ prefix
        // on the key.
        Answers.For(navigation).Results["get_" + nameof(INavigationService.VehicleEditor)] = editorNavigation;
        var makes = new VehicleMakeDatabaseHelper(new InAppPurchasingTests.AppFolders(folder), new InAppPurchasingTests.AppInformation());
        var purchases = Answers.Of<IInAppPurchaseService>();
        // An empty licence list, so no purchased feature is reported.
        Answers.For(purchases).Results[nameof(IInAppPurchaseService.GetLicenseFeatureInformation)] = new List<LicenseFeatureInformation>();
        vehicles = new VehicleManagementService(dialogs, navigation, purchases, scanTool, vehicleMakeDatabaseHelper: makes);
        // Waited on synchronously because a constructor cannot await; the service must be
        // initialised before the editor uses it.
        vehicles.InitializeAsync(folder, "WelmeBex").Wait();
        editor = new VehicleEditorViewModel(vehicles, scanTool, new Preferences(), null!, Answers.Of<IEnhancedDiagnosticService>(), Answers.Of<IErrorService>(),
            dialogs, navigation, new InlineMainThread(), makes, Answers.Of<IClipboardService>());
    }

    /// <summary>
    /// Deletes the folder recursively, taking the seeded database and any vehicles saved during the
    /// test with it.
    /// </summary>
    public void Dispose() => Directory.Delete(folder, true);

    /// <summary>
    /// The single option selector answers with the option of that name.
    /// </summary>
    private void Choose(string name) =>
        Answers.For(dialogs).Results[nameof(IDialogService.DisplaySingleOptionSelector)] = (Func<object?[], object?>)(args => ((IEnumerable<SingleOptionItem>)args[1]!).First(o => o.Name == name));

    /// <summary>
    /// Lists the names offered on the given use of the single option selector, counting from 0. The
    /// options are its second argument, so after a make and then a model selection, Offered(1)
    /// lists the models.
    /// </summary>
    private string[] Offered(int call) =>
        ((IEnumerable<SingleOptionItem>)Answers.For(dialogs).Calls.Where(c => c.Name == nameof(IDialogService.DisplaySingleOptionSelector)).ElementAt(call).Args[1]!).Select(o => o.Name).ToArray();

    /// <summary>
    /// Stores a new unnamed vehicle, makes it active and lets the editor load it as its page
    /// appears; a null option is passed through as null.
    /// </summary>
    private async Task<Vehicle> EditAsync(int year, string make, string model, string? option)
    {
        var vehicle = vehicles.AddNewVehicle("", year, make, model, option!);
        await vehicles.SetActiveVehicle(vehicle);
        await editor.OnPageAppearingAsync();
        return vehicle;
    }

    /// <summary>
    /// Polls every 50 ms for up to 100 tries, about five seconds, and returns quietly if the
    /// condition never holds, leaving the assertion that follows to report the failure.
    /// </summary>
    private static async Task WaitForAsync(Func<bool> condition)
    {
        for (int i = 0; i < 100 && !condition(); i++)
            await Task.Delay(50);
    }

    [Fact]
    public async Task MakesModelsAndOptionsComeFromTheAddOnsMakeDatabase()
    {
        await EditAsync(2015, "Toyota", "Prius", "Three");

        Choose("Lexus");
        await editor.selectMakeCommand.ExecuteAsync(null);
        Choose("RX 350");
        await editor.selectModelCommand.ExecuteAsync(null);

        // Makes come back sorted by name even though the other make was inserted first, and only
        // the chosen make's model is offered.
        Assert.Equal(["Lexus", "Toyota"], Offered(0));
        Assert.Equal(["RX 350"], Offered(1));
        Assert.Equal(("Lexus", "RX 350", null), (editor.Make, editor.Model, editor.Option));
        // The chosen vehicle row has no option, so option selection is disabled.
        Assert.False(editor.CanSelectOption);
    }

    [Fact]
    public async Task VehicleAddedFromItsVinTakesItsModelYearAndTheFiguresOfTheBuildPicked()
    {
        // The add page answers as if the user entered a name and a VIN; the vehicle selector then
        // picks the build whose description joins year, make, model and option.
        Answers.For(editorNavigation).Results[nameof(IVehicleEditorNavigation.OpenManuallyAddVehiclePageAsync)] = new ManuallyAddVehicleResult { VehicleName = "Daily", VehicleVin = "JTDKN3DU5F0000001" };
        Answers.For(dialogs).Results[nameof(IDialogService.DisplayVehicleSelectorAsync)] = (Func<object?[], object?>)(args => ((IList<Vehicle>)args[0]!).FirstOrDefault(v => v.Description == "2015 Toyota Prius Three"));
        await editor.OnPageAppearingAsync();

        // Adding stores one vehicle, and the page appearing again loads it into the editor before
        // the make is changed.
        await editor.addVehicleCommand.ExecuteAsync(null);
        await editor.OnPageAppearingAsync();
        Choose("Lexus");
        await editor.selectMakeCommand.ExecuteAsync(null);

        // Model and option are read from the stored vehicle, which still holds the build picked
        // after the editor's make changed.
        Assert.Equal(("Daily", "2015", "Prius", "Three", "1798"), (editor.VehicleName, editor.Year, vehicles.GetVehicles().Single().Model, vehicles.GetVehicles().Single().Option, editor.EngineSize));
        // The table holds no figures of a Lexus, so the vehicle's no longer follow its build.
        Assert.False(vehicles.ActiveVehicle.ManufacturerDataOptimized);
    }

    /// <summary>
    /// Add Vehicle's OK with an entry that is no VIN says so and stays open; with a VIN it closes.
    /// </summary>
    [Fact]
    public async Task VehicleIsAddedOnlyWithAValidVin()
    {
        // An entry that is no VIN: OK must alert and stay open.
        var adding = new ManuallyAddVehicleViewModel(dialogs, Answers.Of<IErrorService>()) { VehicleName = "Daily", VehicleVin = "ABC123" };
        var closed = 0;
        // Counts the CloseRequested raises; the handler returns a completed task because the event
        // takes an async handler.
        adding.CloseRequested += (_, _) => { closed++; return Task.CompletedTask; };

        await adding.OKCommand.ExecuteAsync(null);
        Assert.Equal(0, closed);
        // Single also confirms that the alert was the only dialog shown.
        Assert.Equal(nameof(IDialogService.DisplayOKAlert), Answers.For(dialogs).Calls.Single().Name);
        adding.VehicleVin = "JTDKN3DU5F0000001";
        await adding.OKCommand.ExecuteAsync(null);
        Assert.Equal(1, closed);
    }

    [Fact]
    public async Task FuelCalculationMethodTheVehicleDoesNotSupportIsChangedWithAMessage()
    {
        // Connected to the demo adapter so the editor can ask which fuel calculation methods the
        // emulated vehicle supports.
        await scanTool.Connection.ConnectAsync(InterfaceCommunicationType.DemoMode, null);
        await EditAsync(2015, "Toyota", "Prius", null);

        // Selector options are matched by name, here the enum member's name.
        Choose(nameof(VehicleType.MediumDuty));
        await editor.selectVehicleTypeCommand.ExecuteAsync(null);

        // The emulated vehicle reports neither the mass airflow, the method a vehicle starts with, nor
        // the fuel rate or the manifold pressure.
        Assert.Empty(AppExtensions.GetFuelCalculationMethods(scanTool.FuelCalculationMethods));
        // The unsupported method is reset to the enum's default value.
        Assert.Equal(default, editor.FuelCalculationMethod);
        // The alert's second argument is its message.
        Assert.Equal(AppResources.CalculationMethodDialog_AutoChangeMessage, Answers.For(dialogs).Calls.Single(c => c.Name == nameof(IDialogService.DisplayOKAlert)).Args[1]);
        Assert.Equal(VehicleType.MediumDuty, editor.VehicleType);
    }

    [Fact]
    public async Task CheckForEnhancedSupportOffersToSetTheConnectedAdapterUpAgain()
    {
        var view = Answers.Of<IViewNavigation>();
        Answers.For(navigation).Results["get_" + nameof(INavigationService.View)] = view;
        await scanTool.Connection.ConnectAsync(InterfaceCommunicationType.DemoMode, null);
        // Yes to the setup prompt, which leads on to the setup assistant.
        Answers.For(dialogs).Results[nameof(IDialogService.DisplayYesNoAlert)] = true;

        await editor.checkForEnhancedSupportCommand.ExecuteAsync(null);

        // Single: the prompt is the only dialog shown.
        Assert.Equal(AppResources.AdapterSetupDialog_Message, Answers.For(dialogs).Calls.Single().Args[1]);
        Assert.Equal(nameof(IViewNavigation.OpenSetupAssistantAsync), Answers.For(view).Calls.Single().Name);
    }

    [Fact]
    public async Task VehicleIsDeletedOnlyOnceTheUserAgrees()
    {
        await EditAsync(2015, "Toyota", "Prius", null);

        // With no answer scripted, the yes/no alert's Task<bool> yields false, so this first
        // delete is declined and the vehicle stays.
        await editor.deleteVehicleCommand.ExecuteAsync(null);
        Assert.Single(vehicles.GetVehicles());
        Answers.For(dialogs).Results[nameof(IDialogService.DisplayYesNoAlert)] = true;
        await editor.deleteVehicleCommand.ExecuteAsync(null);

        Assert.Empty(vehicles.GetVehicles());
        // The confirmation names the vehicle by year, make and model only, as it was given no
        // option.
        Assert.Equal(string.Format(AppResources.Vehicles_DeleteConfirmationText, "2015 Toyota Prius"), Answers.For(dialogs).Calls[0].Args[1]);
    }

    [Fact]
    public async Task VehicleEditedIsSavedAsTheAppGoesToTheBackground()
    {
        var vehicle = await EditAsync(2015, "Toyota", "Prius", null);
        await editor.OnPageLoadedAsync();

        editor.EngineSize = "1500";
        // Simulates the app pausing, which must save the editor's pending edit.
        editor.AppPausedHandler();

        // The save runs on another thread over the same connection, and a read that meets its
        // replace can list the row twice, so the wait looks for the row and not for one row.
        await WaitForAsync(() => vehicles.VehicleDatabase.FindAll().Any(v => v.Id == vehicle.Id && v.DisplacementCcPerRev == 1500));
        // Single now checks that the row is stored once and carries the new displacement.
        Assert.Equal(1500, vehicles.VehicleDatabase.FindAll().Single(v => v.Id == vehicle.Id).DisplacementCcPerRev);
    }

    [Fact]
    public async Task CancelledAddWithNoVehicleKeepsAVehicleOfThisYear()
    {
        // No vehicle exists, and the add page's unscripted result is null, so the add below is a
        // cancelled one.
        await editor.OnPageAppearingAsync();

        await editor.addVehicleCommand.ExecuteAsync(null);

        var kept = Assert.Single(vehicles.GetVehicles());
        // The kept vehicle is the active one and takes the current year.
        Assert.Equal((kept.Id, DateTime.Now.Year), (vehicles.ActiveVehicle.Id, kept.Year));
        Assert.False(editor.HasNoVehiclesInVehicleDatabase);
    }

    [Fact]
    public async Task SelectVehicleSavesTheEditsAndOffersTheVehicles()
    {
        // Stored but not made active, so it is the other vehicle the selector can pick.
        vehicles.AddNewVehicle("", 2015, "Lexus", "RX 350", null!);
        await EditAsync(2015, "Toyota", "Prius", null);
        Answers.For(dialogs).Results[nameof(IDialogService.DisplayVehicleSelectorAsync)] = (Func<object?[], object?>)(args => ((IList<Vehicle>)args[0]!).Single(v => v.Model == "RX 350"));

        // An unsaved edit to the active vehicle, which selecting another vehicle must save first.
        editor.VehicleName = "Daily";
        await editor.selectVehicleCommand.ExecuteAsync(null);
        // The switch may complete after the command returns, so the test waits for it.
        await WaitForAsync(() => vehicles.ActiveVehicle.Model == "RX 350");

        Assert.Equal("RX 350", vehicles.ActiveVehicle.Model);
        Assert.Equal("Daily", vehicles.VehicleDatabase.FindAll().Single(v => v.Model == "Prius").Name);
        // Selecting a vehicle also pops the editor page.
        Assert.Contains(Answers.For(navigation).Calls, c => c.Name == nameof(INavigationService.PopAsync));
    }
}
