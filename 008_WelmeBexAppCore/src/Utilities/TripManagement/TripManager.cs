/*
 * Records one trip at a time from PID frames and keeps trips and their events in a SQLite
 * database. StartNewTrip closes any running trip, inserts the new row and its start event,
 * subscribes to the monitor's frames and asks for speed and engine speed. Each frame updates the
 * live trip, which is written back every five seconds. A new trip, or setting the trip Closed,
 * saves it with an end event and drops the subscription. Every database access holds tripLock, so
 * the frame handler and the queries run through Task.Run never use the connection together.
 */
using SQLite;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.Utilities.Distance;
using WelmeBex.Utilities.Services;
using WelmeBex.Utilities.VehicleManagement;

namespace WelmeBex.Utilities.TripManagement;

/// <summary>
/// Records the current trip from the speed and engine speed the PID monitor reads: its distance
/// (through the distance calculator), top speed, stops, and the time stopped and idling. The trip
/// is saved every few seconds and when it ends, in Trips.db3 of the app's data folder.
/// </summary>
public class TripManager : ITripManager, IReadPIDs
{
    private static readonly TimeSpan SaveInterval = TimeSpan.FromSeconds(5);
    /// <summary>
    /// A gap between frames longer than this, or a negative one, adds no stopped or idling time, so
    /// a pause in readings isn't counted as standing.
    /// </summary>
    private static readonly TimeSpan MaximumGap = TimeSpan.FromSeconds(10);

    private readonly IPIDMonitor pidMonitor;
    private readonly IDistanceCalculator distanceCalculator;
    private readonly IDirectoryService directoryService;
    /// <summary>
    /// Vehicles by Id, filled by StartNewTrip and GetKnownTripsForVehicleAsync, so Joined can
    /// attach the full vehicle to rows read back.
    /// </summary>
    private readonly Dictionary<string, Vehicle> vehicles = [];
    private readonly object tripLock = new();
    private SQLiteConnection database;
    private PID[] requiredPIDs = [];
    private double distanceAtStart;
    private DateTime lastFrameTime;
    private DateTime lastSaveTime;
    /// <summary>
    /// Whether the last frame was standing; a stop is counted only when this turns from false to
    /// true.
    /// </summary>
    private bool isStopped;

    public TripManager(IPIDMonitor pidMonitor, IDistanceCalculator distanceCalculator, IDirectoryService directoryService)
    {
        this.pidMonitor = pidMonitor;
        this.distanceCalculator = distanceCalculator;
        this.directoryService = directoryService;
    }

    public Trip CurrentTrip { get; private set; }

    public PID[] RequiredPIDs => requiredPIDs;

    public event EventHandler RequiredPIDsChanged;

    /// <summary>
    /// Opened on first use, creating the data folder and both tables when missing; callers hold
    /// tripLock.
    /// </summary>
    private SQLiteConnection Database
    {
        get
        {
            if (database == null)
            {
                Directory.CreateDirectory(directoryService.AppDataDirectory);
                database = new SQLiteConnection(Path.Combine(directoryService.AppDataDirectory, "Trips.db3"));
                database.CreateTable<Trip>();
                database.CreateTable<TripEvent>();
            }
            return database;
        }
    }

    public void StartNewTrip(Vehicle vehicle)
    {
        // The previous trip is saved and its handlers removed first, so frames reach just the new
        // trip.
        EndCurrentTrip();

        var trip = new Trip { VehicleId = vehicle.Id, Vehicle = vehicle, StartTime = DateTime.Now, EndTime = DateTime.Now, TripState = TripState.InProgress, Manager = this };
        lock (tripLock)
        {
            vehicles[vehicle.Id] = vehicle;
            // Insert fills trip.Id from the AutoIncrement key, and the start event on the next
            // line needs that Id.
            Database.Insert(trip);
            Database.Insert(new TripEvent { TripId = trip.Id, Time = trip.StartTime, EventType = TripEventType.TripStart });
            distanceCalculator.Start();
            // Both clocks start at the trip's start, so the first frame's elapsed time and the
            // first save are measured from it.
            lastFrameTime = lastSaveTime = trip.StartTime;
            isStopped = false;
            CurrentTrip = trip;
        }

        // The trip is built already InProgress, so this handler only hears later changes, such as
        // a caller setting Closed.
        trip.TripStateChanged += CurrentTrip_TripStateChanged;
        pidMonitor.PIDFrameCompleted += PidMonitor_PIDFrameCompleted;
        requiredPIDs = [PID.SAE.VehicleSpeed, PID.SAE.EngineRPM];
        RequiredPIDsChanged?.Invoke(this, EventArgs.Empty);
        pidMonitor.StartAsync(PollingMode.None, this);
    }

    private void CurrentTrip_TripStateChanged(object sender, EventArgs e)
    {
        // A caller closing the current trip ends it here.
        if (sender == CurrentTrip && CurrentTrip.TripState == TripState.Closed)
            EndCurrentTrip();
    }

    /// <summary>
    /// Saves the current trip with its end event; the monitor no longer reads its PIDs.
    /// </summary>
    private void EndCurrentTrip()
    {
        Trip trip;
        lock (tripLock)
        {
            trip = CurrentTrip;
            if (trip == null)
                return;

            // Cleared before setting Closed, so the state change raised next fails the check in
            // CurrentTrip_TripStateChanged and doesn't end the trip twice.
            CurrentTrip = null;
            trip.TripState = TripState.Closed;
            Database.Update(trip);
            // The end event takes the last frame's time, or the start time when no frame came.
            Database.Insert(new TripEvent { TripId = trip.Id, Time = trip.EndTime, EventType = TripEventType.TripEnd });
        }

        trip.TripStateChanged -= CurrentTrip_TripStateChanged;
        pidMonitor.PIDFrameCompleted -= PidMonitor_PIDFrameCompleted;
        requiredPIDs = [];
        RequiredPIDsChanged?.Invoke(this, EventArgs.Empty);
    }

    private void PidMonitor_PIDFrameCompleted(object sender, PIDFrameCompletedEventArgs e)
    {
        // Frames without a speed are skipped whole, so lastFrameTime stays and the next elapsed
        // time spans them.
        var speed = e.Responses.OfType<PIDResponse>().FirstOrDefault(response => response.PID == PID.SAE.VehicleSpeed);
        if (speed == null)
            return;

        // Engine speed may be absent; then standing time isn't counted as idling.
        var rpm = e.Responses.OfType<PIDResponse>().FirstOrDefault(response => response.PID == PID.SAE.EngineRPM);

        lock (tripLock)
        {
            var trip = CurrentTrip;
            if (trip == null)
                return;

            // Frames 4 s apart add 4 s; 15 s apart, over MaximumGap, they add nothing.
            var elapsed = e.Time - lastFrameTime;
            if (elapsed > MaximumGap || elapsed < TimeSpan.Zero)
                elapsed = TimeSpan.Zero;

            // A metric speed below 1 counts as standing; with engine speed above zero the time is
            // idling too.
            if (speed.ValueMetric < 1)
            {
                trip.DurationStopped += elapsed;
                if (rpm != null && rpm.ValueMetric > 0)
                    trip.DurationIdling += elapsed;
                // A stop counts only on the change from moving to standing, not when the trip
                // begins at rest: speeds 0, 0, 20, 0, 0 give one stop.
                if (!isStopped && trip.SampleCount > 0)
                    trip.NumberOfStops++;
                isStopped = true;
            }
            else
                isStopped = false;

            // The trip's distance counts from its first reading, not the time before it.
            if (trip.SampleCount == 0)
                distanceAtStart = distanceCalculator.Distance;
            trip.MaximumSpeed = Math.Max(trip.MaximumSpeed, speed.ValueMetric);
            trip.Distance = distanceCalculator.Distance - distanceAtStart;
            trip.SampleCount++;
            trip.EndTime = e.Time;
            lastFrameTime = e.Time;

            // Saved by frame time: with a frame each second from the start, updates fall at 5 s,
            // 10 s and so on.
            if (e.Time - lastSaveTime >= SaveInterval)
            {
                Database.Update(trip);
                lastSaveTime = e.Time;
            }
        }
    }

    public void CreateEvent()
    {
        // With no trip being recorded the mark is dropped.
        lock (tripLock)
            if (CurrentTrip != null)
                Database.Insert(new TripEvent { TripId = CurrentTrip.Id, Time = DateTime.Now, EventType = TripEventType.Event });
    }

    internal Task<List<TripEvent>> GetEventsAsync(Trip trip, ISet<TripEventType> eventTypes) => Task.Run(() =>
    {
        // Rows are read by trip in time order, then filtered by type in memory on the listed rows.
        lock (tripLock)
            return Database.Table<TripEvent>().Where(tripEvent => tripEvent.TripId == trip.Id).OrderBy(tripEvent => tripEvent.Time).ToList()
                .Where(tripEvent => eventTypes.Contains(tripEvent.EventType)).ToList();
    });

    /// <summary>
    /// The vehicle's trips, oldest first; the one in progress is the one being recorded.
    /// </summary>
    public Task<List<Trip>> GetKnownTripsForVehicleAsync(Vehicle vehicle) => Task.Run(() =>
    {
        lock (tripLock)
        {
            vehicles[vehicle.Id] = vehicle;
            return Database.Table<Trip>().Where(trip => trip.VehicleId == vehicle.Id).OrderBy(trip => trip.StartTime).ToList().Select(Joined).ToList();
        }
    });

    public Task<Trip> GetSummariesAndDetailsForTripAsync(Trip trip) => Task.Run(() =>
    {
        lock (tripLock)
            return Joined(Database.Get<Trip>(trip.Id));
    });

    public Task UpdateTripAsync(Trip trip) => Task.Run(() =>
    {
        lock (tripLock)
        {
            // The current trip is edited in memory, since the next periodic save writes that
            // object and would put back its old note and tag.
            var stored = trip.Id == CurrentTrip?.Id ? CurrentTrip : Database.Get<Trip>(trip.Id);
            stored.Note = trip.Note;
            stored.TagName = trip.TagName;
            Database.Update(stored);
        }
    });

    public async Task<List<TripTag>> GetTagsForVehicleAsync(Vehicle vehicle)
    {
        var trips = await GetKnownTripsForVehicleAsync(vehicle);
        // The trips' tags plus every known tag, without None, duplicates by type and name removed,
        // sorted by name.
        return trips.Select(trip => trip.Tag).Concat(TripTag.GetList()).Where(tag => tag != TripTag.None).Distinct().OrderBy(tag => tag.Name).ToList();
    }

    public TripStatisticsCollection CalculateStatistics()
    {
        lock (tripLock)
            return new TripStatisticsCollection(Database.Table<Trip>().ToList().Select(Joined));
    }

    public Task<TripStatisticsCollection> CalculateStatisticsbyTripsAsync(IEnumerable<Trip> trips) => Task.Run(() => new TripStatisticsCollection(trips));

    /// <summary>
    /// Reads every trip through CalculateStatistics and keeps those whose start lies in the frame;
    /// AllTrips keeps them all.
    /// </summary>
    public Task<TripStatisticsCollection> CalculateStatisticsByTimeRangeAsync(TimeFrame timeFrame) =>
        Task.Run(() => new TripStatisticsCollection(CalculateStatistics().TripGroups.SelectMany(group => group.Trips).Where(trip => timeFrame.Contains(trip.StartTime))));

    public TripDisplayItem[] GetRanges(IEnumerable<Trip> trips) => [.. new TripStatisticsCollection(trips).TripGroups.Select(group => new DayTripsDisplayItem(group))];

    /// <summary>
    /// The stored trip joined to its vehicle and this manager; the current trip as it is recorded.
    /// </summary>
    private Trip Joined(Trip trip)
    {
        // The row of the trip being recorded is swapped for the live object, whose figures may be
        // up to SaveInterval newer.
        if (trip.Id == CurrentTrip?.Id)
            return CurrentTrip;

        // For a vehicle not cached, a new Vehicle with just the Id is attached.
        trip.Vehicle = vehicles.TryGetValue(trip.VehicleId, out var vehicle) ? vehicle : new Vehicle { Id = trip.VehicleId };
        trip.Manager = this;
        return trip;
    }
}
