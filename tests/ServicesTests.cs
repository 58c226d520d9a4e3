using CommunityToolkit.Mvvm.Messaging;
using System.Reflection;
using Microsoft.Maui.Storage;
using WelmeBex.AppCore.Services;
using WelmeBex.OBD2.Enhanced.Mitsubishi;
using WelmeBex.Utilities.VehicleManagement;
using Xunit;
using Preferences = WelmeBex.Utilities.Settings.Preferences;

// The app's preferences, user PIDs and profiles are process-wide, as on a device: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WelmeBex.Tests;

/// <summary>
/// The app's services: settings and vehicle profiles kept across a restart, vehicle items.
/// </summary>
public class ServicesTests
{
    [Fact]
    public void SettingsAreKeptAcrossARestart()
    {
        PlatformPreferences.Install();
        var preferences = new Preferences();
        preferences.AutoConnect = true;
        preferences.AppLicenseAgreementVersionSetting = 6;
        preferences.IsDebugLoggingEnabled = true;

        var restarted = new Preferences();
        var announced = new List<bool>();
        restarted.IsDebugLoggingEnabledChanged += (sender, e) => announced.Add(e.Value);
        restarted.Initialize();

        Assert.True(restarted.AutoConnect);
        Assert.Equal(6, restarted.AppLicenseAgreementVersionSetting);
        // Debug logging left on is announced at start, so its logger starts again.
        Assert.Equal([true], announced);
    }

    /// <summary>
    /// The sensor manager hands each reading on with the time it was taken and its accuracy; the
    /// orientation's pitch, roll and yaw are the angles, in degrees, its orientation stands at.
    /// </summary>
    [Fact]
    public async Task SensorReadingsCarryTheirTimeAndAccuracyAndTheOrientationsTurn()
    {
        var sensor = Answers.Of<Microsoft.Maui.Devices.Sensors.IOrientationSensor>();
        var setDefault = typeof(Microsoft.Maui.Devices.Sensors.OrientationSensor).GetMethod("SetDefault", BindingFlags.NonPublic | BindingFlags.Static)!;
        setDefault.Invoke(null, [sensor]);
        var readings = new List<WelmeBex.Utilities.Sensors.SensorReading>();
        var recipient = new object();
        WeakReferenceMessenger.Default.Register<WelmeBex.Utilities.Sensors.SensorChangedMessage>(recipient, (_, message) => readings.Add(message.Reading));
        try
        {
            new OBDFusion.Services.SensorManagerService().Start([new() { Sensor = WelmeBex.Utilities.Sensors.SensorMeasuringDevice.SensorMode.Orientation }]);
            var readingChanged = (EventHandler<Microsoft.Maui.Devices.Sensors.OrientationSensorChangedEventArgs>)Answers.For(sensor).Calls.Single(call => call.Name == "add_ReadingChanged").Args[0]!;
            readingChanged(sensor, new(new(0, 0, 0, 1)));
            // The timers' coarse clock may end a delay a few milliseconds early by the stopwatch.
            await Task.Delay(110);
            var turned = System.Numerics.Quaternion.CreateFromAxisAngle(System.Numerics.Vector3.UnitZ, 0.1f);
            readingChanged(sensor, new(new(turned.X, turned.Y, turned.Z, turned.W)));
        }
        finally
        {
            WeakReferenceMessenger.Default.UnregisterAll(recipient);
            setDefault.Invoke(null, [null]);
        }

        var orientation = Assert.IsType<WelmeBex.Utilities.Sensors.OrientationReading>(readings[1]);
        Assert.Equal("Orientation", orientation.SensorName);
        Assert.Equal(WelmeBex.Utilities.Sensors.SensorReading.ReadingAccuracy.Unknown, orientation.SensorAccuracy);
        Assert.InRange(orientation.ReadingTimeMilliseconds, 0, 999);
        // A tenth of a radian about Z: 5.73 degrees of yaw.
        Assert.Equal(0, orientation.PitchDegrees, 3);
        Assert.Equal(0, orientation.RollDegrees, 3);
        Assert.Equal(0.1 * 180 / Math.PI, orientation.YawDegrees, 3);
        Assert.Equal(orientation.YawDegrees, orientation.Z);
    }

    [Fact]
    public async Task VehicleProfileIsStoredAndReadBack()
    {
        string folder = Directory.CreateTempSubdirectory().FullName;
        var vehicles = new VehicleProfiles();
        await vehicles.InitializeAsync(folder, "WelmeBex");
        Assert.Null(vehicles.ActiveVehicle);

        vehicles.AddNewVehicle("", 2012, "Honda", "Civic", "1.8L");
        Vehicle added = vehicles.AddNewVehicle("1FTFW1ET5DFC10312", 2013, "Ford", "F-150", "3.5L EcoBoost");
        await vehicles.SetActiveVehicle(added);
        added.Name = "Work truck";
        vehicles.SaveVehicles();

        var restarted = new VehicleProfiles();
        await restarted.InitializeAsync(folder, "WelmeBex");

        Vehicle active = restarted.ActiveVehicle;
        Assert.Equal(added.Id, active.Id);
        Assert.Equal(("Work truck", "1FTFW1ET5DFC10312", 2013, "Ford", "F-150", "3.5L EcoBoost"),
            (active.Name, active.VIN, active.Year, active.Make, active.Model, active.Option));
        Assert.Equal(2, restarted.GetVehicles().Count);

        // Once the active profile is deleted, the other one is selected.
        restarted.DeleteVehicle(active);
        restarted.SelectInitialVehicle();
        Assert.Equal("Civic", restarted.ActiveVehicle.Model);
        Assert.Equal("Civic", Assert.Single(restarted.VehicleDatabase.FindAll()).Model);
    }

    /// <summary>
    /// The enhanced diagnostics keep their items per vehicle: those of the vehicle in use are
    /// loaded, and deleted by id or all of a kind.
    /// </summary>
    [Fact]
    public async Task VehicleItemsAreKeptPerVehicle()
    {
        var vehicles = new VehicleProfiles();
        await vehicles.InitializeAsync(Directory.CreateTempSubdirectory().FullName, "WelmeBex");
        Vehicle first = vehicles.AddNewVehicle("", 2015, "Mitsubishi", "Outlander", "");
        Vehicle second = vehicles.AddNewVehicle("", 2018, "Mitsubishi", "Lancer", "");
        await vehicles.SetActiveVehicle(first);
        vehicles.Insert([new MitsubishiVehicleFeature { Id = "a", Feature = "Lights" }, new MitsubishiVehicleFeature { Id = "b", Feature = "Locks" }]);
        await vehicles.SetActiveVehicle(second);
        vehicles.Insert([new MitsubishiVehicleFeature { Id = "c", Feature = "Horn" }]);
        Assert.Equal(["Horn"], vehicles.Load<MitsubishiVehicleFeature>().Select(f => f.Feature));

        await vehicles.SetActiveVehicle(first);
        vehicles.Delete<MitsubishiVehicleFeature>("a");
        Assert.Equal(["Locks"], vehicles.Load<MitsubishiVehicleFeature>().Select(f => f.Feature));
        vehicles.Delete<MitsubishiVehicleFeature>();
        Assert.Empty(vehicles.Load<MitsubishiVehicleFeature>());

        await vehicles.SetActiveVehicle(second);
        Assert.Single(vehicles.Load<MitsubishiVehicleFeature>());
    }

    /// <summary>
    /// A vehicle the user picks while no adapter is connected becomes the active, stored one.
    /// </summary>
    [Fact]
    public async Task UserSelectedVehicleBecomesActive()
    {
        string folder = Directory.CreateTempSubdirectory().FullName;
        var vehicles = new VehicleProfiles();
        await vehicles.InitializeAsync(folder, "WelmeBex");
        vehicles.AddNewVehicle("", 2012, "Honda", "Civic", "1.8L");
        Vehicle picked = vehicles.AddNewVehicle("", 2016, "Mazda", "CX-5", "2.5L");
        var handler = new WelmeBex.AppCore.Actions.UserInitiatedActionHandler(new WelmeBex.OBD2.ScanTool(), vehicles,
            null!, null!, null!, null!, new WelmeBex.Utilities.OBD2.DiagnosticReportSequencer(new WelmeBex.OBD2.ScanTool()), null!);

        await handler.HandleDynamicOptionAsync(picked, throwOnError: true);

        var restarted = new VehicleProfiles();
        await restarted.InitializeAsync(folder, "WelmeBex");
        Assert.Equal("CX-5", restarted.ActiveVehicle.Model);
    }

    /// <summary>
    /// The app's vehicle management service; its dialogs, navigation and purchases play no part here.
    /// </summary>
    private sealed class VehicleProfiles() : VehicleManagementService(null!, null!, null!);

    /// <summary>
    /// Gives MAUI's Preferences the store a platform gives it, kept for the test run.
    /// </summary>
    internal sealed class PlatformPreferences : IPreferences
    {
        private static readonly PlatformPreferences Instance = new();
        private readonly Dictionary<string, object> values = [];

        public static void Install() =>
            typeof(Microsoft.Maui.Storage.Preferences).GetMethod("SetDefault", BindingFlags.Static | BindingFlags.NonPublic)!.Invoke(null, [Instance]);

        public bool ContainsKey(string key, string? sharedName = null) => values.ContainsKey(key);
        public void Remove(string key, string? sharedName = null) => values.Remove(key);
        public void Clear(string? sharedName = null) => values.Clear();
        public void Set<T>(string key, T value, string? sharedName = null) => values[key] = value!;
        public T Get<T>(string key, T defaultValue, string? sharedName = null) => values.TryGetValue(key, out object? value) ? (T)value : defaultValue;
    }
}
