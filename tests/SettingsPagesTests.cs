using OBDFusion.PageModels.Settings;
using WelmeBex.AppCore.Services;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Parameters.Converters;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.Utilities;
using WelmeBex.OBD2.Units;
using WelmeBex.Utilities.Logging;
using WelmeBex.Utilities.Logging.Csv;
using WelmeBex.Utilities.Settings;
using WelmeBex.Utilities.VehicleManagement;
using Xunit;
using Preferences = WelmeBex.Utilities.Settings.Preferences;

namespace WelmeBex.Tests;

/// <summary>
/// The units, logging, advanced and help pages of the settings.
/// </summary>
public class SettingsPagesTests
{
    /// <summary>
    /// The units page sets a group's unit on a custom copy of the fixed system the scan tool shows;
    /// a PID of that group is then shown in it, the other groups as before.
    /// </summary>
    [Fact]
    public void AUnitChosenForAGroupShowsThatGroupsValuesInIt()
    {
        Assert.Throws<InvalidOperationException>(() => UnitSystem.Metric.SetUnit(UnitGroups.Speed, UnitGroups.Speed.English.Descriptive));
        UnitSystem custom = UnitSystem.Metric.ToCustom();
        custom.SetUnit(UnitGroups.Speed, UnitGroups.Speed.English.Descriptive);

        PIDResponse speed = PID.SAE.VehicleSpeed.Converter.Convert([100], DateTime.Now, custom, ConverterOptions.Default).PIDResponse;
        PIDResponse coolant = PID.SAE.EngineCoolantTemp.Converter.Convert([140], DateTime.Now, custom, ConverterOptions.Default).PIDResponse;

        Assert.Equal(62.1, speed.Value, 1);
        Assert.Equal(UnitGroups.Speed.English.Name, speed.UnitName);
        Assert.Equal(100, coolant.Value);
        Assert.Equal(UnitGroups.Temperature.Metric.Name, coolant.UnitName);
    }

    /// <summary>
    /// A unit chosen for a group is shown again after a restart.
    /// </summary>
    [Fact]
    public void ACustomUnitSystemIsReadBackAtStart()
    {
        string data = StartTests.DataFolderWithTheEmulatedAdapter();
        StartTests.RunHost("tap Settings\ntap Units\ntap km/h\ntap mph\nquit\n", data);

        string output = StartTests.RunHost("tap Settings\ntap Units\nprint\nquit\n", data);

        Assert.Contains("label: Speed\n  button: mph\n  label: Distance\n  button: km\n", output.Split("== UnitsPage")[^1]);
    }

    /// <summary>
    /// The logging page's time format and decimals are the ones the CSV log is written with.
    /// </summary>
    [Fact]
    public async Task TheCsvLogIsWrittenInTheTimeFormatAndDecimalsChosen()
    {
        ServicesTests.PlatformPreferences.Install();
        var preferences = new Preferences();
        string directory = Directory.CreateTempSubdirectory("welmebex-logs-").FullName;
        try
        {
            preferences.FieldLoggingFileSaveAsDirectory = directory;
            preferences.FieldLoggingTimeFormat = CsvLogFileSettings.TimeFormat.TimeOfDay;
            preferences.FieldLoggingNumberOfDecimals = CsvLogFileSettings.NumberOfDecimals.None;
            var vehicles = Answers.Of<IVehicleManagementService>();
            var settings = new LoggingManagerSettingsProvider(preferences, vehicles);
            var scanTool = new ScanTool();
            await scanTool.Connection.ConnectAsync(InterfaceCommunicationType.DemoMode, null);
            var pidMonitor = new PIDMonitor(scanTool, new PIDMonitorInitialization(preferences), scanTool.UnitSystemProvider);
            pidMonitor.Options.SelectedPids.Add(PID.SAE.ControlModuleVoltage);
            var loggingManager = new LoggingManager(settings, pidMonitor, scanTool.UnitSystemProvider);
            var twoLines = new TaskCompletionSource();
            int frames = 0;
            pidMonitor.PIDFrameCompleted += (_, _) => { if (++frames == 3) twoLines.TrySetResult(); };

            await loggingManager.StartLoggingCsvAsync(new VehicleLog(new Vehicle { Id = "1", Name = "Test car" }), [PID.SAE.ControlModuleVoltage]);
            string fileName = loggingManager.CurrentCsvFileName;
            await twoLines.Task.WaitAsync(TimeSpan.FromSeconds(20));
            await loggingManager.StopLoggingCsvAsync(null);
            await pidMonitor.StopEverything();

            string[] fields = File.ReadAllLines(fileName)[1].Split(',');
            Assert.Matches(@"^\d\d:\d\d:\d\d\.\d\d\d$", fields[0]);
            Assert.Matches(@"^\d+$", fields[1]);
        }
        finally
        {
            foreach (string key in new[] { nameof(preferences.FieldLoggingFileSaveAsDirectory), nameof(preferences.FieldLoggingTimeFormat), nameof(preferences.FieldLoggingNumberOfDecimals) })
                Microsoft.Maui.Storage.Preferences.Default.Remove(key);
            Directory.Delete(directory, true);
        }
    }

    /// <summary>
    /// Keep alive turned on on the advanced page is what the PID monitor starts with.
    /// </summary>
    [Fact]
    public void KeepAliveTurnedOnIsWhatThePidMonitorStartsWith()
    {
        ServicesTests.PlatformPreferences.Install();
        var preferences = new Preferences();
        var viewModel = new AdvancedViewModel(preferences);
        try
        {
            viewModel.IsKeepAliveEnabled = true;
            Assert.True(new PIDMonitorInitialization(preferences).IsKeepAliveEnabled);
        }
        finally
        {
            viewModel.IsKeepAliveEnabled = false;
        }
    }

    /// <summary>
    /// Help, from the launcher and from About, lists its topics; a topic whose file is not
    /// installed says so.
    /// </summary>
    [Fact]
    public void HelpListsItsTopicsAndATopicOpens()
    {
        string output = StartTests.RunHost("tap Settings\ntap About\ntap Help\ntap Dashboards\nquit\n");

        Assert.Contains("== HelpPage", output);
        Assert.Contains("button: Connecting to a Vehicle", output);
        Assert.Contains("== DashboardsHelpPage", output);
        Assert.Contains("The help for \"Dashboards\" is not installed.", output);
    }

    /// <summary>
    /// An image picked for a car screen's screen is written to its configuration, which then needs saving.
    /// </summary>
    [Fact]
    public void AnImagePickedForACarScreenIsWrittenToItsConfiguration()
    {
        var configuration = new CarScreenItem();
        new OBDFusion.Pages.Settings.CarScreen.CarScreenConfigurationViewModel(configuration) { Image = WelmeBex.AppCore.CarScreen.CarScreenImage.Oil };
        Assert.Equal("Oil", configuration.ImageSource);
        Assert.True(configuration.IsSaveRequired);
    }

    private sealed class CarScreenItem() : WelmeBex.AppCore.CarScreen.CarScreenLoggableItemConfiguration("Speed")
    {
        protected override string GetImageSource(WelmeBex.AppCore.CarScreen.CarScreenImage image) => image.ToString();
    }
}
