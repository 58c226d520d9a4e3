using System.Reflection;
using Microsoft.Maui.Storage;
using WelmeBex.Utilities.VehicleManagement;
using Xunit;
using Preferences = WelmeBex.Utilities.Settings.Preferences;

namespace WelmeBex.Tests;

/// <summary>
/// The app's services: settings and vehicle profiles kept across a restart.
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
    /// The vehicle management as the app's service builds on it, without its enhanced-diagnostics
    /// hooks (VehicleManagementService waits for those types).
    /// </summary>
    private sealed class VehicleProfiles : VehicleManagementBase;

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
