/*
 * Drives live graphing of PIDs and keeps a rolling window of points for each graphed series.
 * GraphsViewModel builds a GraphConfiguration from a saved file or from the settings' items. It
 * publishes the enabled items' PIDs as RequiredPIDs for the PID monitor, and it turns each
 * arriving PID response into a data source added to the graph. The graphSettingsOutOfDate flag
 * links the settings handler, the configuration page, and the start, stop and appearing paths: a
 * rebuild asked for while collecting waits until collection stops. SeriesGraphDataSource trims
 * points older than XPeriod, smooths y values, tracks the y range and reports each change to
 * collection listeners, on the main thread if asked to.
 */
using System.Collections.Concurrent;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Services;
using WelmeBex.Core;
using WelmeBex.Graphing;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Filter;
using WelmeBex.OBD2.Parameters;
using WelmeBex.Resources;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Logging;
using WelmeBex.Utilities.Services;
using WelmeBex.Utilities.Settings;

namespace WelmeBex.Mvvm.ViewModels.Logs.Graphing;

public partial class GraphsViewModel : ILifecycleResponder, IReadPIDs
{
    private readonly ScanTool scanTool;
    private readonly IPIDMonitor pidMonitor;
    private readonly IVehicleManagementService vehicleManagementService;
    private readonly IDeviceDisplayService deviceDisplayService;
    private readonly IFilePathService filePathService;
    private readonly IMainThreadService mainThreadService;
    private readonly INavigationService navigationService;
    private readonly IDialogService dialogService;
    private readonly IErrorService errorService;
    /// <summary>
    /// Null until SetRenderer is called; frame notifications are skipped while it is null.
    /// </summary>
    private IGraphRenderer? graphRenderer;
    private GraphConfiguration? graphConfiguration;
    private GraphSettings graphSettings = GraphSettings.Default;
    /// <summary>
    /// Set when settings or the configuration page may have changed what should be graphed;
    /// whichever path rebuilds the configuration clears it first.
    /// </summary>
    private bool graphSettingsOutOfDate;
    /// <summary>
    /// True only while constructGraphConfiguration runs; volatile so that other threads see the
    /// current value.
    /// </summary>
    private volatile bool isApplyingGraphConfiguration;

    public GraphsViewModel(ScanTool scanTool, IPIDMonitor pidMonitor,
        IVehicleManagementService vehicleManagementService, IDeviceDisplayService deviceDisplayService, IFilePathService filePathService,
        IMainThreadService mainThreadService, INavigationService navigationService, IDialogService dialogService, IMessenger messenger,
        IErrorService errorService)
    {
        this.scanTool = scanTool;
        this.pidMonitor = pidMonitor;
        this.vehicleManagementService = vehicleManagementService;
        this.deviceDisplayService = deviceDisplayService;
        this.filePathService = filePathService;
        this.mainThreadService = mainThreadService;
        this.navigationService = navigationService;
        this.dialogService = dialogService;
        this.errorService = errorService;

        // A unit system change rebuilds on the main thread, while a newly loaded enhanced
        // diagnostic rebuilds on the raising thread.
        scanTool.UnitSystemChanged += ScanTool_UnitSystemChanged;
        vehicleManagementService.NewEnhancedDiagnosticLoaded += VehicleManagementService_NewEnhancedDiagnosticLoaded;

        // We listen for changes to graph settings - these might arrive on a background thread, and we'll need to recompute graph
        // configurations, so let's just dispatch them to a background thread anyway.
        messenger.Register<GraphsViewModel, SettingsImportedMessage>(this, GraphSettingsImportedMessageHandler);

        // PID responses feed the graph, completed frames tell the renderer to draw, and playback
        // changes run the Start command.
        pidMonitor.PIDFrameCompleted += PIDMonitor_PIDFrameCompleted;
        pidMonitor.NewPIDResponseArrived += PIDMonitor_NewPIDResponseArrived;
        pidMonitor.IsPlaybackActiveChanged += PlaybackOnIsPlaybackActiveChanged;
    }

    /// <summary>
    /// Used when the settings list no items: a single engine RPM item drawn in red.
    /// </summary>
    private static GraphItem[] DefaultGraphItems { get; } = [new GraphItem(PIDs.EngineRPM, RGraphColor.Red)];

    private bool IsCollecting => pidMonitor.PollingState == PollingMode.RealTimeCollection;
    private bool CanStartGraphing => !IsCollecting;
    private bool CanStopGraphing => IsCollecting;
    /// <summary>
    /// Configuring is blocked while collecting and also while the scan tool is scanning.
    /// </summary>
    private bool CanConfigureGraphs => ! (IsCollecting || scanTool.IsScanning);
    public void SetRenderer(IGraphRenderer renderer) => graphRenderer = renderer;

    /// <summary>
    /// The configuration graphed, its first graph holding a series for each enabled item.
    /// </summary>
    public GraphConfiguration? GraphConfiguration => graphConfiguration;

    /// <summary>
    /// Hands the settings and the configuration graphed to the configuration page's view model.
    /// </summary>
    public void ShowConfiguration(GraphConfigurationViewModel viewModel)
    {
        // Assumes the configuration was already built, which OnPageAppearingAsync does on the
        // first appearing.
        viewModel.SetConfiguration(graphSettings, graphConfiguration!);
        // What the configuration page saves is graphed as the graphs appear again.
        graphSettingsOutOfDate = true;
    }
    private void notifyStartStopStateChanged()
    {
        StartCommand.NotifyCanExecuteChanged();
        StopCommand.NotifyCanExecuteChanged();
        ShowMenuCommand.NotifyCanExecuteChanged();

        // A rebuild deferred during collection runs here, once Start or Stop leaves the monitor
        // out of RealTimeCollection.
        if (!IsCollecting && graphSettingsOutOfDate)
        {
            graphSettingsOutOfDate = false;         // do this *first* - constructGraphConfiguration will dispatch to the main thread & all the changes that might be
                                                    // made to handle collectiontype changes with will mess this up if we do it after instead...
            constructGraphConfiguration();
        }
    }

    public PID[] RequiredPIDs { get; private set; } = [];

    public event EventHandler? RequiredPIDsChanged;

    private void OnRequiredPIDsChanged(EventArgs e) => RequiredPIDsChanged?.Invoke(this, e);
    /// <summary>
    /// The work runs as a discarded task, so the handler returns at once. Only the flag is set
    /// here; the rebuild happens on the next appearing, start or stop.
    /// </summary>
    private void GraphSettingsImportedMessageHandler(object sender, SettingsImportedMessage message) => _ = Task.Run(() =>
    {
        // We listen for changes to graph settings in case they change from underneath us...
        // ...(via user intervention or imports...)
        // ...and dispatch it to a background thread in case we need to do some work..
        graphSettings = message.GraphSettings;
        graphSettingsOutOfDate = true;
    });
    /// <summary>
    /// Either change of playback state, on or off, runs the Start command, and the returned task is
    /// discarded.
    /// </summary>
    private void PlaybackOnIsPlaybackActiveChanged(object sender, BoolChangedEventArgs e) =>
        _ = StartCommand.ExecuteAsync(null);
    /// <summary>
    /// The handler is async void, so it awaits the main-thread rebuild without returning a task to
    /// the raiser.
    /// </summary>
    private async void ScanTool_UnitSystemChanged(object sender, UnitSystemChangedEventArgs e) => await mainThreadService.InvokeOnMainThreadAsync(constructGraphConfiguration);
    private void VehicleManagementService_NewEnhancedDiagnosticLoaded(object sender, EventArgs e) => constructGraphConfiguration();
    private void PIDMonitor_PIDFrameCompleted(object sender, PIDFrameCompletedEventArgs e)
    {
        // Frames within one second of the view appearing are dropped; a frame 0.6 s after the view
        // appeared does not reach the renderer.
        if (DateTime.UtcNow - navigationService.ViewLastAppearedDateTimeUtc < TimeSpan.FromSeconds(1))
            return;

        // Copied to a local so that the queued lambda uses the renderer present now, even if
        // SetRenderer replaces it before the lambda runs.
        var graph = graphRenderer;
        if (graph != null) mainThreadService.BeginInvokeOnMainThread(() => graph.NotifyFrameComplete());
    }
    private void PIDMonitor_NewPIDResponseArrived(object sender, PIDResponseEventArgs e)
    {
        PIDResponseDescriptor response = new(e.PIDResponse);
        // The response is converted in the scan tool's current unit system, using the preferred
        // PID data source.
        switch (DataPointGraphDataSource.TryCreate(PIDDataSource.Preferred, response, scanTool.UnitSystem, out var pidDataSource))
        {
            case DataPointGraphDataSource.ConstructorResult.Success:
                // Dropped silently when no configuration has been built yet.
                graphConfiguration?.Graph.AddDataSource(pidDataSource);
                break;

            case DataPointGraphDataSource.ConstructorResult.BadInputParameters:
            case DataPointGraphDataSource.ConstructorResult.NoValueData:
                break;

            case DataPointGraphDataSource.ConstructorResult.NoDataValueForUnitSystem:
                // The current unit system gives no value for this PID, so the scan tool is asked
                // to choose units automatically and this response is not graphed.
                scanTool.RequestAutoUnitSelection();
                break;
            case DataPointGraphDataSource.ConstructorResult.PIDCannotProvideDataSource:
            default:
                // The exception is thrown on the thread that raised NewPIDResponseArrived.
                throw new InvalidOperationException($"PID {response.PID.Name} is not a PIDDataPoint and cannot be added to the graph.");
        }
    }

    /// <summary>
    /// This marks settings as out of date. notifyStartStopStateChanged clears the flag and rebuilds
    /// once collection has stopped.
    /// </summary>
    private void HandleCollectionTypeChanged(object? sender, EventArgs e) => graphSettingsOutOfDate = true;

    /// <summary>
    /// Builds the configuration saved by the configuration page (else one graph of the settings'
    /// items, the default ones when none are set), a series for each enabled item, and asks for
    /// their PIDs; while collecting, the rebuild waits until it stops.
    /// </summary>
    private void constructGraphConfiguration()
    {
        // While collecting, the rebuild is only flagged so it cannot change series or RequiredPIDs
        // mid-run; notifyStartStopStateChanged performs it later.
        if (IsCollecting)
        {
            graphSettingsOutOfDate = true;
            return;
        }
        isApplyingGraphConfiguration = true;
        // The new configuration is built in a local and assigned to the field only after all its
        // series are added.
        var configuration = GraphConfiguration.Load(graphSettings.GetGraphFilePath(filePathService, FilePathDirectory.GraphingFull)) ?? new GraphConfiguration { Graphs = [new Graph { GraphItems = graphSettings.GraphItems.Length == 0 ? DefaultGraphItems : graphSettings.GraphItems }] };
        var enabledItems = configuration.GraphItems.Where(item => item.IsEnabled).ToArray();
        foreach (var item in enabledItems)
            configuration.Graph.AddSeries(item.PidName, new SeriesGraphDataSource(mainThreadService) { XPeriod = configuration.TimeWindow });
        graphConfiguration = configuration;
        // Distinct asks for each PID once; two enabled RPM items in different colours give a
        // single RPM entry.
        RequiredPIDs = enabledItems.Select(item => item.PID).Distinct().ToArray();
        isApplyingGraphConfiguration = false;
        // Raised after the new configuration and PID list are both in place, so listeners read a
        // matching pair.
        OnRequiredPIDsChanged(EventArgs.Empty);
    }

    /// <summary>
    /// Runs synchronously and returns a completed task, so awaiting it adds no delay.
    /// </summary>
    private Task ensureGraphConfigurationMatchesPIDs()
    {
        if (graphConfiguration == null || graphSettingsOutOfDate)
        {
            // Cleared before rebuilding; if collection is running, constructGraphConfiguration
            // sets it again.
            graphSettingsOutOfDate = false;
            constructGraphConfiguration();
        }
        return Task.CompletedTask;
    }

    /// <summary>
    /// The configuration is built on the first appearing and again after the configuration page,
    /// so that what it saved is graphed.
    /// </summary>
    public Task OnPageAppearingAsync() => ensureGraphConfigurationMatchesPIDs();

    public async Task OnPageDisappearingAsync()
    {
        // Leaving the page stops live collection, and Stop then refreshes the command states.
        if (IsCollecting)
            await StopCommand.ExecuteAsync(null);
    }

    public Task OnPageLoadedAsync() => Task.CompletedTask;

    public Task OnPageUnloadedAsync() => Task.CompletedTask;

    [ExcludeFromCodeCoverage, RelayCommand(CanExecute = nameof(CanStartGraphing))]
    private async Task Start()
    {
        // The configuration and RequiredPIDs must be current before the monitor starts, because
        // the monitor is given this object as its source of PIDs.
        await ensureGraphConfigurationMatchesPIDs();
        await pidMonitor.StartAsync(PollingMode.RealTimeCollection, this);
        // Called after the monitor changes state so each CanExecute sees the new polling mode and
        // any deferred rebuild can run.
        notifyStartStopStateChanged();
    }
    [ExcludeFromCodeCoverage, RelayCommand(CanExecute = nameof(CanStopGraphing))]
    private async Task Stop()
    {
        await pidMonitor.StopAsync(this);
        notifyStartStopStateChanged();
    }

    [ExcludeFromCodeCoverage, RelayCommand(CanExecute = nameof(CanConfigureGraphs))]
    private async Task ShowMenu() => await navigationService.NavigateToAsync<GraphConfigurationViewModel>();
}

/// <summary>
/// Holds one series' points in x order, dropping any point more than XPeriod older than the newest,
/// and raises a collection change for each addition, removal and reset.
/// </summary>
public class SeriesGraphDataSource : GraphDataSource, IYAxisRange, INotifyCollectionChangedDataSource
{
    private readonly IMainThreadService mainThreadService;
    private readonly ConcurrentQueue<DataPoint> dataPoints = new();
    /// <summary>
    /// Smooths incoming y values; NaN and infinite values bypass the filter and are stored
    /// unchanged.
    /// </summary>
    private FIRFilterSingle yFilter = new();
    /// <summary>
    /// Start inverted, so the first added point falls outside the range and forces a recalculation.
    /// </summary>
    private double yMax = double.MinValue;
    private double yMin = double.MaxValue;
    private bool recalculateYMinMax; // = false
    private double lastX;
    public double YAxisMin { get => yMin; private set => yMin = value; }
    public double YAxisMax { get => yMax; private set => yMax = value; }
    /// <summary>
    /// False by default, so notifications are raised on whichever thread calls Add or Clear.
    /// </summary>
    private bool canDispatchNotificationsToMainThread;
    public bool DispatchCollectionChangesOnMainThread { set => canDispatchNotificationsToMainThread = value; }

    internal SeriesGraphDataSource(IMainThreadService mainThreadService) => this.mainThreadService = mainThreadService;

    /// <summary>
    /// Gives the span from the oldest held point to the latest x; an oldest X of 2.0 and a last X
    /// of 12.5 give 10.5, while an empty queue gives lastX itself.
    /// </summary>
    public override double XMax => dataPoints.TryPeek(out var first) ? lastX - first.X : lastX;
    public override double LastX => lastX;
    public override int Count => dataPoints.Count;

    /// <summary>
    /// The points held, oldest first.
    /// </summary>
    public IEnumerable<DataPoint> Points => dataPoints;

    protected override void Add(double x, double y)
    {
        var y2 = double.IsNaN(y) || double.IsInfinity(y) ? y : yFilter.Filter(y);

        lastX = x;
        var newDataPoint = new DataPoint(x, y2);
        var lastDequeuedDataPoint = DataPoint.None;
        List<DataPoint>? removedDataPoints = null;
        dataPoints.Enqueue(newDataPoint);
        // A point above the current maximum or below the current minimum widens the range.
        recalculateYMinMax |= y2 < yMin || y2 > yMax;
        // Points older than XPeriod relative to the new x are evicted. With XPeriod 10 and x 25, X
        // = 14.9 goes but X = 15 stays, because the test is strict.
        while (dataPoints.TryPeek(out var firstDataPoint) && x - firstDataPoint.X > this.XPeriod)
        {
            dataPoints.TryDequeue(out lastDequeuedDataPoint);
            (removedDataPoints ??= new()).Add(lastDequeuedDataPoint);
            // Evicting a point that held the minimum or maximum makes the stored range stale, so a
            // full rescan is needed.
            recalculateYMinMax |= lastDequeuedDataPoint.Y == yMin || lastDequeuedDataPoint.Y == yMax;
        }

        // After eviction the new point is always last in the queue.
        var newDataPointIndex = Count - 1;
        if (removedDataPoints == null) NotifyCollectionSinglePointAdded(newDataPoint, newDataPointIndex);
        else NotifyCollectionSinglePointAddedAndPointsRemoved(newDataPoint, newDataPointIndex, removedDataPoints);

        // Rescans every held point, so the cost grows with the window size, but only when the
        // range may have changed.
        if (recalculateYMinMax)
            SetYAxisMinMax();
        recalculateYMinMax = false;

    }
    private void NotifyCollectionSinglePointAddedAndPointsRemoved(DataPoint newDataPoint, int newDataPointIndex, List<DataPoint> removedDataPoints)
    {
        // Raised directly when already on the main thread or when dispatch is off; otherwise a
        // pool task hands the raise to the main thread, and Add does not wait for it.
        if (mainThreadService.RunningOnMainThread || !canDispatchNotificationsToMainThread)
            raise();
        else
            _ = Task.Run
                (
                    runOnMainThread
                );

        void runOnMainThread()
        {
            if (mainThreadService.RunningOnMainThread)
                raise();
            else
                _ = mainThreadService.InvokeOnMainThreadAsync
                (
                    raise
                );
        }

        // Every evicted point is reported as a removal at index 0, then the new point as an addition.
        void raise()
        {
            // Points are held oldest first, so each removed point is reported at index 0. Three
            // evictions give three removals at 0, then the addition.
            foreach (var removedDataPoint in removedDataPoints)
                collectionChanged?.Invoke(this, new(NotifyCollectionChangedAction.Remove, removedDataPoint, 0));
            collectionChanged?.Invoke(this, new(NotifyCollectionChangedAction.Add, newDataPoint, newDataPointIndex));
        }
    }
    private void NotifyCollectionSinglePointAdded(DataPoint newDataPoint, int newDataPointIndex)
    {
        if (mainThreadService.RunningOnMainThread || !canDispatchNotificationsToMainThread)
            collectionChanged?.Invoke(this,new(NotifyCollectionChangedAction.Add, newDataPoint, newDataPointIndex));
        else
            _ = Task.Run
                (
                    runOnMainThread
                );

        void runOnMainThread()
        {
            if (mainThreadService.RunningOnMainThread)
                collectionChanged?.Invoke(this, new(NotifyCollectionChangedAction.Add, newDataPoint, newDataPointIndex));
            else
                _ = mainThreadService.InvokeOnMainThreadAsync
                (
                    () => collectionChanged?.Invoke(this, new(NotifyCollectionChangedAction.Add, newDataPoint, newDataPointIndex))
                );
        }
    }
    private void NotifyCollectionReset()
    {
        if (mainThreadService.RunningOnMainThread || !canDispatchNotificationsToMainThread)
            collectionChanged?.Invoke(this, new(NotifyCollectionChangedAction.Reset));
        else
            _ = Task.Run
            (
                runOnMainThread
            );

        void runOnMainThread()
        {
            if (mainThreadService.RunningOnMainThread)
                collectionChanged?.Invoke(this, new(NotifyCollectionChangedAction.Reset));
            else
                _ = mainThreadService.InvokeOnMainThreadAsync
                (
                    () => collectionChanged?.Invoke(this, new(NotifyCollectionChangedAction.Reset))
                );
        }
    }
    /// <summary>
    /// Unlike the methods above, this raises on the calling thread with no main-thread dispatch.
    /// </summary>
    private void NotifyPointAdded(DataPoint newDataPoint, int index) => OnCollectionChanged(new
        (
            NotifyCollectionChangedAction.Add,
            newDataPoint,
            index
        )
    );
    private void NotifyPointRemoved(DataPoint removedDataPoint, int index) => OnCollectionChanged(new
        (
            NotifyCollectionChangedAction.Remove,
            removedDataPoint,
            index
        )
    );
    private void SetYAxisMinMax()
    {
        // An empty queue leaves the sentinels untouched, and the range becomes 0 to 0.
        double newMin = double.MaxValue, newMax = double.MinValue;
        foreach (var point in dataPoints)
        {
            newMin = Math.Min(newMin, point.Y);
            newMax = Math.Max(newMax, point.Y);
        }
        YAxisMin = newMin == double.MaxValue ? 0 : newMin;
        YAxisMax = newMax == double.MinValue ? 0 : newMax;
    }
    /// <summary>
    /// Only the points are dropped; lastX, the filter state and the y range keep their values.
    /// </summary>
    public override void Clear()
    {
        dataPoints.Clear();
        NotifyCollectionReset();
    }

    /// <summary>
    /// The handler is stored in a private field so the methods above can invoke it directly.
    /// </summary>
    public event NotifyCollectionChangedEventHandler? CollectionChanged
    {
        add => collectionChanged += value;
        remove => collectionChanged -= value;
    }

    private void OnCollectionChanged(NotifyCollectionChangedEventArgs e) => collectionChanged?.Invoke(this,e);

    private NotifyCollectionChangedEventHandler? collectionChanged;
}
