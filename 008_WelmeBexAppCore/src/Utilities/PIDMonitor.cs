using System.Globalization;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Messages;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Parameters.Converters;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Units;
using WelmeBex.Utilities.Locations;
using WelmeBex.Utilities.Logging.Csv;
using WelmeBex.Utilities.Logging.Playback;
using WelmeBex.Utilities.Services;
using WelmeBex.Utilities.Settings;

namespace WelmeBex.Utilities;

/// <summary>
/// Polls the monitored mode 01 PIDs on a pool thread, a frame after another with the dwell time in
/// between, and raises an event for each value and for each completed frame.
/// </summary>
public class PIDMonitor : IPIDMonitor, IScanToolMonitor
{
    private readonly ScanTool scanTool;
    private readonly IUnitSystemProvider unitSystemProvider;
    private readonly bool isKeepAliveEnabled;
    private readonly int dwellTimeMSec;
    private readonly List<IReadPIDs> readers = [];
    private readonly Dictionary<IReadPIDs, PollingMode> pollingModes = [];
    private PID[] monitoredPIDs = [];
    private CancellationTokenSource cancellation;
    private Task polling = Task.CompletedTask;
    private CSVLogPlayback playbackDataStream;
    private bool isPlaybackActive;
    private readonly HashSet<object> stoppedBy = [];

    /// <summary>
    /// The last fix of the app's location service, which the GPS PIDs read.
    /// </summary>
    private Location location;

    private readonly GeoLocationServiceBase locations;

    public PIDMonitor(ScanTool scanTool, IPIDMonitorInitialization initialization, IUnitSystemProvider unitSystemProvider, IGeoLocationService geoLocationService = null)
    {
        locations = geoLocationService as GeoLocationServiceBase;
        if (locations != null)
            locations.LocationChanged += (sender, e) => location = e.Location ?? location;
        this.scanTool = scanTool;
        this.unitSystemProvider = unitSystemProvider;
        isKeepAliveEnabled = initialization.IsKeepAliveEnabled;
        dwellTimeMSec = initialization.DwellTimeMSec;
        CalculatedPID.Initialize(scanTool, new CalculatedPIDSettings());
        scanTool.Monitor = this;
    }

    public PIDMonitorOptions Options { get; } = new();

    public FastOrSlowPIDs FastOrSlowPIDs { get; } = new();

    public bool IsSessionValid => cancellation != null && (scanTool.IsConnected || isPlaybackActive);

    /// <summary>
    /// RealTimeCollection while a reader started for it (Graphs graphing, a page shown) still reads;
    /// a log, an alert, a trip or a performance timer reads beside it with None.
    /// </summary>
    public PollingMode PollingState { get { lock (readers) return pollingModes.ContainsValue(PollingMode.RealTimeCollection) ? PollingMode.RealTimeCollection : PollingMode.None; } }

    public event EventHandler SessionStateChanged;

    public event EventHandler<PIDResponseEventArgs> NewPIDResponseArrived;

    public event EventHandler<PIDFrameCompletedEventArgs> PIDFrameCompleted;

    public event EventHandler<PIDMonitorTimingEventArgs> NewPIDTimingAvailable;

    public event EventHandler<BoolChangedEventArgs> IsPlaybackActiveChanged;

    public CSVLogPlayback PlaybackDataStream
    {
        get => playbackDataStream;
        set
        {
            if (playbackDataStream != null)
            {
                playbackDataStream.PlaybackFrameProcessed -= Playback_PlaybackFrameProcessed;
                playbackDataStream.PlaybackStateChanged -= Playback_PlaybackStateChanged;
            }

            playbackDataStream = value;
            if (value != null)
            {
                value.PlaybackFrameProcessed += Playback_PlaybackFrameProcessed;
                value.PlaybackStateChanged += Playback_PlaybackStateChanged;
            }
        }
    }

    public void Start()
    {
        UpdateMonitoredPIDs();

        // A poll that ended with the connection is started again.
        if (cancellation != null && !polling.IsCompleted)
            return;

        cancellation = new CancellationTokenSource();
        var token = cancellation.Token;
        polling = Task.Run(() => Poll(token));
        SessionStateChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Stops the polling unless a reader still needs PIDs.
    /// </summary>
    public void Stop() => StopUnlessReadAsync().GetAwaiter().GetResult();

    public Task StartAsync(PollingMode pollingMode, IReadPIDs reader)
    {
        lock (readers)
        {
            if (!readers.Contains(reader))
            {
                readers.Add(reader);
                reader.RequiredPIDsChanged += Reader_RequiredPIDsChanged;
            }
            pollingModes[reader] = pollingMode;
        }

        Start();
        return Task.CompletedTask;
    }

    public async Task StopAsync()
    {
        var running = cancellation;
        if (running == null)
            return;

        running.Cancel();
        await polling.ConfigureAwait(false);
        cancellation = null;
        running.Dispose();
        SessionStateChanged?.Invoke(this, EventArgs.Empty);
    }

    public Task StopAsync(IReadPIDs reader)
    {
        lock (readers)
        {
            pollingModes.Remove(reader);
            if (readers.Remove(reader))
                reader.RequiredPIDsChanged -= Reader_RequiredPIDsChanged;
        }
        return StopUnlessReadAsync();
    }

    /// <summary>
    /// A reader still reading (a log, a timer) keeps the polling, of its PIDs only.
    /// </summary>
    private Task StopUnlessReadAsync()
    {
        UpdateMonitoredPIDs();
        return monitoredPIDs.Length > 0 ? Task.CompletedTask : StopAsync();
    }

    public async Task StopEverything()
    {
        await StopAsync().ConfigureAwait(false);

        lock (readers)
        {
            foreach (var reader in readers)
                reader.RequiredPIDsChanged -= Reader_RequiredPIDsChanged;
            readers.Clear();
            pollingModes.Clear();
        }

        UpdateMonitoredPIDs();
    }

    public void UpdateMonitoredPIDs()
    {
        lock (readers)
            monitoredPIDs = NeededPIDs.Distinct().ToArray();
    }

    /// <summary>
    /// The PIDs that the readers need (a log those that the options select); read under the readers' lock.
    /// </summary>
    private IEnumerable<PID> NeededPIDs => readers.SelectMany(reader => reader.RequiredPIDs);

    /// <summary>
    /// Polling stops for the owner's change; the owner's start polls again if it was polling.
    /// </summary>
    public async Task<bool> StopMonitoringAsync(object owner)
    {
        if (cancellation != null)
        {
            lock (stoppedBy)
                stoppedBy.Add(owner);
            await StopAsync().ConfigureAwait(false);
        }

        return true;
    }

    /// <summary>
    /// The selected user PIDs are the PIDs of the same id given (as the user now defines them); one
    /// no longer given is dropped.
    /// </summary>
    public void SetPids(IEnumerable<PID> pids)
    {
        var current = pids.OfType<UserPID>().ToDictionary(pid => pid.UniqueId);
        for (int index = Options.SelectedPids.Count - 1; index >= 0; index--)
        {
            if (Options.SelectedPids[index] is not UserPID selected)
                continue;
            if (current.TryGetValue(selected.UniqueId, out var now))
                Options.SelectedPids[index] = now;
            else
                Options.SelectedPids.RemoveAt(index);
        }

        UpdateMonitoredPIDs();
    }

    public Task StartMonitoringAsync(object owner)
    {
        bool wasPolling;
        lock (stoppedBy)
            wasPolling = stoppedBy.Remove(owner);
        if (wasPolling)
            Start();
        return Task.CompletedTask;
    }

    private void Reader_RequiredPIDsChanged(object sender, EventArgs e) => UpdateMonitoredPIDs();

    public void ReconfigureReadersForDashboardChanges(PID[] requiredPIDs, PID[] allOtherUnusedPIDs)
    {
        lock (readers)
            monitoredPIDs = NeededPIDs.Concat(requiredPIDs.Except(allOtherUnusedPIDs)).Distinct().ToArray();
    }

    private void Playback_PlaybackStateChanged(object sender, PlaybackStateEventArgs e)
    {
        var wasActive = isPlaybackActive;
        isPlaybackActive = e.PlaybackState is PlaybackState.Playing or PlaybackState.FastForward or PlaybackState.Paused;
        if (isPlaybackActive != wasActive)
            IsPlaybackActiveChanged?.Invoke(this, new BoolChangedEventArgs(isPlaybackActive));
    }

    /// <summary>
    /// A played row is a frame read now: each logged value of a PID that the program knows by its
    /// column's name, taken back to metric from the unit the column names.
    /// </summary>
    private void Playback_PlaybackFrameProcessed(object sender, CSVDataPlaybackFrameEventArgs e)
    {
        var log = ((CSVLogPlayback)sender).Log;
        var responses = new List<GenericPIDResponse>();
        foreach (var item in log.DataItems)
        {
            var (name, unitName) = CsvLine.SplitColumnName(item.Name);
            var pid = PIDs.PIDForName(item.Name) ?? (unitName == null ? null : PIDs.PIDForName(name));
            var group = pid?.UnitGroup;
            var unit = group?.English != null && item.Name.EndsWith($"({group.English.Name})", StringComparison.Ordinal) ? group.English : group?.Metric;
            var text = Convert.ToString(log[e.RowNo][item.Name], CultureInfo.InvariantCulture);
            double? value = unit != null ? text.ConvertToObdUnit(unit)
                : double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var number) ? number : null;
            if (pid != null && value != null)
                responses.Add(new PIDResponse(pid, DateTime.Now, value.Value) { UnitSystem = unitSystemProvider.UnitSystem });
        }

        foreach (var response in responses)
            NewPIDResponseArrived?.Invoke(this, new PIDResponseEventArgs(response));
        PIDFrameCompleted?.Invoke(this, new PIDFrameCompletedEventArgs(DateTime.Now, responses));
    }

    private async Task Poll(CancellationToken token)
    {
        while (!token.IsCancellationRequested && scanTool.IsConnected)
        {
            // While a log plays, its rows are the frames, in place of the vehicle's.
            PID[] pids = isPlaybackActive ? [] : monitoredPIDs;
            var responses = new List<GenericPIDResponse>();
            var frameStarted = DateTime.UtcNow;

            // A frame with GPS PIDs asks the location service for a fix; its coordinates read the
            // last fix come.
            if (locations != null && pids.OfType<GpsPID>().Any())
                _ = locations.RequestSingleFix();

            foreach (var pid in pids)
            {
                if (token.IsCancellationRequested)
                    return;

                foreach (var response in Read(pid))
                {
                    responses.Add(response);
                    NewPIDResponseArrived?.Invoke(this, new PIDResponseEventArgs(response));
                }
            }

            if (pids.Length == 0 && isKeepAliveEnabled)
                scanTool.ExecuteAndCatchException(() => scanTool.ReadVehicleData(new Mode01Message(0)));
            else if (pids.Length > 0)
            {
                PIDFrameCompleted?.Invoke(this, new PIDFrameCompletedEventArgs(DateTime.Now, responses));
                NewPIDTimingAvailable?.Invoke(this, new PIDMonitorTimingEventArgs((DateTime.UtcNow - frameStarted).TotalMilliseconds));
            }

            try
            {
                await Task.Delay(dwellTimeMSec, token).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                return;
            }
        }
    }

    /// <summary>
    /// Reads a mode 01 PID, or a user PID by its own request, of the active ECU (the first to answer)
    /// and converts its bytes; a PID the vehicle doesn't answer gives nothing. A calculated PID is
    /// worked out from the PIDs it requires, read in turn. A GPS PID gives its coordinate of the last location fix, once there is one.
    /// </summary>
    private IEnumerable<GenericPIDResponse> Read(PID pid)
    {
        if (pid is GpsPID)
            return location == null ? [] : [new PIDResponse(pid, DateTime.Now, pid == PID.GPSLatitude ? location.LatLon.Latitude : location.LatLon.Longitude) { UnitSystem = unitSystemProvider.UnitSystem }];

        if (pid is CalculatedPID calculated)
            return calculated.GetRequiredPIDs().SelectMany(Read).OfType<PIDResponse>().Select(calculated.AddPIDResponse).Where(response => response != null).ToList();

        VehicleMessage message = pid is AdvancedUserPID userPID ? userPID.VehicleMessage : pid is SAEPID && pid.Converter != null ? new Mode01Message(pid.Number) : null;
        if (message == null)
            return [];

        // A positive answer is the request with 0x40 added to its mode, then the data.
        var request = message.Payload;
        var reply = scanTool.ExecuteAndCatchException(() => scanTool.ReadVehicleData(message));
        var data = reply?.Data.SelectMany(ecu => ecu.Value).FirstOrDefault(bytes => bytes.Length > request.Length && bytes[0] == request[0] + 0x40 && bytes.AsSpan(1, request.Length - 1).SequenceEqual(request.AsSpan(1)));

        return data == null ? [] : pid.Converter.Convert(data.AsSpan(request.Length), reply.TimeStamp, unitSystemProvider.UnitSystem, ConverterOptions.Default);
    }
}
