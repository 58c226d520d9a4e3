/*
 * Tests the graphing view models from live drawing to saved configuration. The first test polls
 * the emulated adapter and waits on the Renderer for a drawn frame. The second moves items between
 * graphs, saves them and reloads them into a fresh Graphs view model. The last two drive the graph
 * editor, both on its own and from the configuration view model. Services come from Answers.Of,
 * and each test sets the return values it needs per member name through Answers.For(...).Results,
 * with property getters keyed as "get_" plus the property name.
 */
using CommunityToolkit.Mvvm.Messaging;
using WelmeBex.AppCore.PIDs;
using WelmeBex.AppCore.Primitives;
using WelmeBex.AppCore.Services;
using WelmeBex.Graphing;
using WelmeBex.Mvvm.ViewModels.Logs;
using WelmeBex.Mvvm.ViewModels.Logs.Graphing;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Units;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Services;
using WelmeBex.Utilities.Settings;
using Xunit;

namespace WelmeBex.Tests;

/// <summary>
/// Graphs of the PID values the monitor reads, and the editing of the graph configuration.
/// </summary>
public class GraphingTests
{
    /// <summary>
    /// Fixed answers for both the monitor's initialization and the unit system, so one instance can
    /// be passed for both of PIDMonitor's settings parameters.
    /// </summary>
    private sealed class Settings : IPIDMonitorInitialization, IUnitSystemProvider
    {
        public bool IsKeepAliveEnabled => false;
        public int DwellTimeMSec => 50;
        public bool SupportsDataPlayback => false;
        public UnitSystem UnitSystem => UnitSystem.Metric;
    }

    /// <summary>
    /// Completes Rendered on the first finished frame; TrySetResult makes every later frame a no-op
    /// instead of throwing as SetResult would on a completed source.
    /// </summary>
    private sealed class Renderer : IGraphRenderer
    {
        public TaskCompletionSource Rendered { get; } = new();
        public void NotifyFrameComplete() => Rendered.TrySetResult();
        public void EnableZoomingAndPanning() { }
        public void DisableZoomingAndPanning() { }
    }

    /// <summary>
    /// The Graphs page's view model on the scan tool and monitor given, its services answering defaults.
    /// </summary>
    internal static GraphsViewModel Graphs(ScanTool scanTool, IPIDMonitor pidMonitor)
        => new(scanTool, pidMonitor, Answers.Of<IVehicleManagementService>(), Answers.Of<IDeviceDisplayService>(),
            Answers.Of<IFilePathService>(), new InlineMainThread(), Answers.Of<INavigationService>(), Answers.Of<IDialogService>(), new StrongReferenceMessenger(),
            Answers.Of<IErrorService>());

    /// <summary>
    /// Graphing polls the default item's PID (engine RPM) on the emulated adapter and draws each
    /// frame; each response becomes a point of its value at its time, within the series' Y axis.
    /// </summary>
    [Fact]
    public async Task GraphingPollsTheGraphedPIDsAndDrawsEachFrame()
    {
        var settings = new Settings();
        var scanTool = new ScanTool();
        // Metric units here match the ValueMetric and UnitSystem.Metric that the point checks
        // below compare against.
        scanTool.Units.UnitSystem = UnitSystem.Metric;
        // Demo mode connects to the emulated adapter, so the test polls real monitor code without
        // hardware; the second argument is not needed for it.
        await scanTool.Connection.ConnectAsync(InterfaceCommunicationType.DemoMode, null);
        var pidMonitor = new PIDMonitor(scanTool, settings, settings);
        var graphs = Graphs(scanTool, pidMonitor);
        var renderer = new Renderer();
        graphs.SetRenderer(renderer);
        var response = new TaskCompletionSource<PIDResponseDescriptor>();
        // Subscribing before Start catches the first response; TrySetResult keeps that first one
        // and ignores the rest.
        pidMonitor.NewPIDResponseArrived += (_, e) => response.TrySetResult(new(e.PIDResponse));

        // Appearing loads the graph configuration, which is what gives RequiredPIDs its single
        // engine RPM entry.
        await graphs.OnPageAppearingAsync();
        Assert.Equal([PID.SAE.EngineRPM], graphs.RequiredPIDs);
        await graphs.StartCommand.ExecuteAsync(null);
        // A running graph disables Start until Stop is executed, as the check after stopping
        // confirms.
        Assert.False(graphs.StartCommand.CanExecute(null));
        // WaitAsync throws a TimeoutException if no frame is drawn within 20 seconds, failing the
        // test rather than hanging it.
        await renderer.Rendered.Task.WaitAsync(TimeSpan.FromSeconds(20));
        var rpm = await response.Task;
        await graphs.StopCommand.ExecuteAsync(null);
        // Series are keyed by the PID's name.
        var series = (SeriesGraphDataSource)graphs.GraphConfiguration!.Graph.Series[PID.SAE.EngineRPM.Name];
        Assert.InRange(series.Points.Last().Y, series.YAxisMin, series.YAxisMax);
        Assert.True(graphs.StartCommand.CanExecute(null));

        // A single response becomes a one-point data source whose Y is the value in the unit
        // system asked for.
        Assert.Equal(DataPointGraphDataSource.ConstructorResult.Success, DataPointGraphDataSource.TryCreate(PIDDataSource.Preferred, rpm, UnitSystem.Metric, out var points));
        Assert.Equal(((PIDResponse)rpm.Response).ValueMetric, points!.Points.Single().Y);
        // A null unit system gives no value to plot, which is reported separately from bad input.
        Assert.Equal(DataPointGraphDataSource.ConstructorResult.NoDataValueForUnitSystem, DataPointGraphDataSource.TryCreate(PIDDataSource.Preferred, rpm, null!, out _));
        // A descriptor wrapping a null response is rejected as bad input.
        Assert.Equal(DataPointGraphDataSource.ConstructorResult.BadInputParameters, DataPointGraphDataSource.TryCreate(PIDDataSource.Preferred, new(null!), UnitSystem.Metric, out _));
    }

    /// <summary>
    /// Moving an item between graphs asks its title there; a move onto the same graph is refused
    /// with an alert. OK saves only once something was changed, and the graphs then build what it saved.
    /// </summary>
    [Fact]
    public async Task GraphItemsAreMovedAndChangedConfigurationsSaved()
    {
        // The configuration file lives in a fresh temporary folder that the test deletes at its
        // end.
        var folder = Directory.CreateTempSubdirectory("welmebex-graphs-").FullName;
        var filePaths = Answers.Of<IFilePathService>();
        Answers.For(filePaths).Results["get_" + nameof(IFilePathService.GraphConfigurationFilePath)] = Path.Combine(folder, "graphs.json");
        var navigation = Answers.Of<INavigationService>();
        // Every input box answers "Engine speed", which becomes the label of an item moved to
        // another graph.
        Answers.For(navigation).Results[nameof(INavigationService.DisplayInputBoxAsync)] = "Engine speed";
        var viewModel = new GraphConfigurationViewModel(filePaths, navigation, Answers.Of<IErrorService>());
        var rpm = new GraphItem(PID.SAE.EngineRPM, RGraphColor.Red);
        var configuration = new GraphConfiguration { Graphs = [new Graph { GraphItems = [rpm] }, new Graph()] };
        viewModel.SetConfiguration(GraphSettings.Default, configuration);

        // Nothing has changed yet, so OK writes no file.
        await viewModel.OKCommand.ExecuteAsync(null);
        Assert.False(File.Exists(Path.Combine(folder, "graphs.json")));
        await viewModel.MoveGraphCommand.ExecuteAsync(new MoveGraphCommandParameters { FromGraph = 0, ToGraph = 1, MatchingItems = [rpm.PidName] });
        Assert.Empty(viewModel.GraphConfiguration.Graphs[0].GraphItems);
        Assert.Equal("Engine speed", viewModel.GraphConfiguration.Graphs[1].GraphItems.Single().PidLabel);
        // The configuration passed in still holds the item, so the view model edits its own copy
        // rather than the caller's object.
        Assert.Single(configuration.Graphs[0].GraphItems);
        // Moving onto the graph the item is already on is refused; the alert shows up in the
        // recorded navigation calls.
        await viewModel.MoveGraphCommand.ExecuteAsync(new MoveGraphCommandParameters { FromGraph = 1, ToGraph = 1, MatchingItems = [rpm.PidName] });
        Assert.Contains(Answers.For(navigation).Calls, call => call.Name == nameof(INavigationService.DisplayAlert));

        // TimeWindow is set as text and saved as the number 45 in the JSON.
        viewModel.TimeWindow = "45";
        await viewModel.OKCommand.ExecuteAsync(null);
        Assert.Contains("\"TimeWindow\":45", File.ReadAllText(Path.Combine(folder, "graphs.json")));
        // A new Graphs view model sharing the same file path service reads back what OK saved.
        var graphs = new GraphsViewModel(new ScanTool(), Answers.Of<IPIDMonitor>(), Answers.Of<IVehicleManagementService>(), Answers.Of<IDeviceDisplayService>(),
            filePaths, new InlineMainThread(), navigation, Answers.Of<IDialogService>(), new StrongReferenceMessenger(), Answers.Of<IErrorService>());
        await graphs.OnPageAppearingAsync();
        Assert.Equal(45, graphs.GraphConfiguration!.TimeWindow);
        Assert.Equal("Engine speed", graphs.GraphConfiguration.Graphs[1].GraphItems.Single().PidLabel);
        // Required PIDs follow the saved graphs, where the moved RPM item is the only one.
        Assert.Equal([PID.SAE.EngineRPM], graphs.RequiredPIDs);
        Directory.Delete(folder, true);
    }

    /// <summary>
    /// A graph edited in the graph editor counts as a change: OK saves it.
    /// </summary>
    [Fact]
    public async Task GraphEditedInTheEditorIsSavedOnOK()
    {
        var file = Path.Combine(Directory.CreateTempSubdirectory("welmebex-graphs-").FullName, "graphs.json");
        var filePaths = Answers.Of<IFilePathService>();
        Answers.For(filePaths).Results["get_" + nameof(IFilePathService.GraphConfigurationFilePath)] = file;
        var logNavigation = Answers.Of<ILogNavigation>();
        // The log navigation's OpenEditGraphAsync runs a real editor on the arguments it receives:
        // the configuration, and a graph number that, less one, is the index SetGraphConfiguration
        // takes.
        Answers.For(logNavigation).Results[nameof(ILogNavigation.OpenEditGraphAsync)] = (Func<object?[], object?>)(args =>
        {
            var editor = new EditGraphViewModel(new Settings(), Answers.Of<IDialogService>(), Answers.Of<ILoggableItemSupportService>(), Answers.Of<IErrorService>());
            editor.SetGraphConfiguration((GraphConfiguration)args[0]!, (int)args[1]! - 1);
            // The first available item is the RPM item already on the graph, so toggling it takes
            // it off.
            editor.SelectGraphItemCommand.Execute(editor.AvailableGraphItems[0]);
            return false;
        });
        var navigation = Answers.Of<INavigationService>();
        // The configuration view model reaches the log navigation through the navigation service's
        // Log property.
        Answers.For(navigation).Results["get_" + nameof(INavigationService.Log)] = logNavigation;
        var viewModel = new GraphConfigurationViewModel(filePaths, navigation, Answers.Of<IErrorService>());
        viewModel.SetConfiguration(GraphSettings.Default, new GraphConfiguration { Graphs = [new Graph { GraphItems = [new GraphItem(PID.SAE.EngineRPM, RGraphColor.Red)] }] });

        await viewModel.EditGraphCommand.ExecuteAsync(new GraphRowColumn(0, 0));
        await viewModel.OKCommand.ExecuteAsync(null);
        // The saved file has the edit: the only item was switched off, leaving the graph empty.
        Assert.Empty(GraphConfiguration.Load(file)!.Graphs[0].GraphItems);
    }

    /// <summary>
    /// The graph editor lists every item, switched on where it is on the graph, and a switch puts
    /// its item on the graph or takes it off; Add puts the PID picked on it, Delete takes a row off;
    /// an item's axis is suggested padded outward from zero.
    /// </summary>
    [Fact]
    public async Task GraphEditorSwitchesItemsAndSuggestsAxes()
    {
        var rpm = new GraphItem(PID.SAE.EngineRPM, RGraphColor.Red);
        var speed = new GraphItem(PID.SAE.VehicleSpeed, RGraphColor.Red);
        var configuration = new GraphConfiguration { Graphs = [new Graph { GraphItems = [rpm] }, new Graph { GraphItems = [speed] }] };
        var dialogs = Answers.Of<IDialogService>();
        var selection = Answers.Of<ILoggableItemSelectionResult>();
        Answers.For(selection).Results["get_" + nameof(ILoggableItemSelectionResult.ShouldApplyChanges)] = true;
        Answers.For(selection).Results["get_" + nameof(ILoggableItemSelectionResult.SelectedItem)] = new LoggableItem(PID.SAE.EngineCoolantTemp);
        Answers.For(dialogs).Results[nameof(IDialogService.DisplayLoggableItemSelector)] = selection;
        Answers.For(dialogs).Results[nameof(IDialogService.DisplayYesNoAlert)] = true;
        var editor = new EditGraphViewModel(new Settings(), dialogs, Answers.Of<ILoggableItemSupportService>(), Answers.Of<IErrorService>());

        // The editor opens on the second graph, which holds only the speed item.
        editor.SetGraphConfiguration(configuration, 1);
        // Available items list RPM then speed, and only speed is switched on for this graph.
        Assert.Equal([false, true], editor.AvailableGraphItems.Select(item => item.Selected));
        // Switching RPM on appends it after speed on the edited graph.
        editor.SelectGraphItemCommand.Execute(editor.AvailableGraphItems[0]);
        Assert.Equal([speed.PidName, rpm.PidName], configuration.Graphs[1].GraphItems.Select(item => item.PidName));
        editor.SelectGraphItemCommand.Execute(editor.AvailableGraphItems[1]);
        Assert.Equal([rpm.PidName], configuration.Graphs[1].GraphItems.Select(item => item.PidName));
        // Add opens the item selector, which answers with coolant temperature and asks for the
        // change to be applied.
        await editor.AddCommand.ExecuteAsync(null);
        // Delete asks a yes/no question, answered yes, then removes the RPM row, leaving only
        // coolant temperature.
        await editor.DeleteCommand.ExecuteAsync(editor.GraphItems[0]);
        Assert.Equal([PID.SAE.EngineCoolantTemp.Name], configuration.Graphs[1].GraphItems.Select(item => item.PidName));
        // Neither listed item is on the graph any longer.
        Assert.Equal([false, false], editor.AvailableGraphItems.Select(item => item.Selected));

        var axis = editor.AvailableGraphItems[0].AxisScaling;
        axis.IsManual = true;
        // With manual scaling, the suggestion keeps the minimum at zero and pads the maximum
        // outward.
        axis.SuggestMinMaxCommand.Execute(null);
        Assert.Equal(("0", "17202.938"), (axis.AxisMinimum, axis.AxisMaximum));
        // The suggested maximum is written through to the RPM graph item itself, not only to the
        // editor's text.
        Assert.Equal(17202.938, rpm.AxisMaximum);
    }
}
