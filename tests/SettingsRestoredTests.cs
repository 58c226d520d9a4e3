using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.ViewModels.Settings;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Parameters;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Services;
using Preferences = WelmeBex.Utilities.Settings.Preferences;
using Xunit;

namespace WelmeBex.Tests;

/// <summary>
/// The settings, setup, extras and enhanced screens' jobs, through their view models as the app
/// joins them.
/// </summary>
public class SettingsRestoredTests : IDisposable
{
    private readonly string directory = Directory.CreateTempSubdirectory().FullName;

    public void Dispose() => Directory.Delete(directory, true);

    [Fact]
    public async Task EditedPidPrioritiesAreSavedAndAFailedSaveIsTold()
    {
        ServicesTests.PlatformPreferences.Install();
        var scanTool = new ScanTool();
        var paths = Answers.Of<IFilePathService>();
        Answers.For(paths).Results["get_" + nameof(IFilePathService.ApplicationDataDirectory)] = directory;
        PIDMonitor NewMonitor()
        {
            var monitor = new PIDMonitor(scanTool, new PIDMonitorInitialization(new Preferences()), scanTool.UnitSystemProvider);
            monitor.FastOrSlowPIDs.Load(Path.Combine(directory, DataInitialization.PrioritiesFileName));
            return monitor;
        }

        var errors = Answers.Of<IErrorService>();
        var priorities = new PIDPrioritySettingsViewModel(NewMonitor(), paths, errors);
        var rpm = priorities.PIDPriorities.Single(model => model.Name == PID.SAE.EngineRPM.Name);
        var edited = rpm.Priority == UpdatePriority.VeryLow ? UpdatePriority.High : UpdatePriority.VeryLow;
        rpm.Priority = edited;
        await priorities.OnPageDisappearingAsync();

        var reopened = new PIDPrioritySettingsViewModel(NewMonitor(), paths, errors);
        Assert.Equal(edited, reopened.PIDPriorities.Single(model => model.Name == PID.SAE.EngineRPM.Name).Priority);
        Assert.DoesNotContain(Answers.For(errors).Calls, call => call.Name == nameof(IErrorService.ShowError));

        // The defaults are the PIDs' own; a save that can't be written is told.
        reopened.SetDefaultsCommand.Execute(null);
        Assert.Equal(PID.SAE.EngineRPM.Priority, reopened.PIDPriorities.Single(model => model.Name == PID.SAE.EngineRPM.Name).Priority);
        Directory.CreateDirectory(Path.Combine(directory, DataInitialization.PrioritiesFileName + ".d"));
        var unwritable = NewMonitor();
        unwritable.FastOrSlowPIDs.Load(Path.Combine(directory, DataInitialization.PrioritiesFileName + ".d"));
        var failing = new PIDPrioritySettingsViewModel(unwritable, paths, errors);
        failing.PIDPriorities[0].Priority = failing.PIDPriorities[0].Priority == UpdatePriority.Low ? UpdatePriority.High : UpdatePriority.Low;
        await failing.OnPageDisappearingAsync();
        Assert.IsType<SaveFailedException>(Assert.Single(Answers.For(errors).Calls, call => call.Name == nameof(IErrorService.ShowError)).Args[0]);
    }
}
