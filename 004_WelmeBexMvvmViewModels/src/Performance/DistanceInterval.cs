/*
 * One row of a quarter-mile run result: a named distance with its time and speed, plus completed
 * and last flags for a view to bind to. Time, Speed and the two flags raise change notices through
 * SetProperty. Reset clears them for a new run.
 */
using WelmeBex.Core.Extensions;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.Utilities.Performance;

namespace WelmeBex.Mvvm.ViewModels.Performance;

public class DistanceInterval : ObservableViewModel
{
    private readonly string name;
    private readonly QuarterMileDistance distance;
    private string time;
    private string speed;
    private bool isCompleted;
    private bool isLast;

    /// <summary>
    /// Time and speed formats of a row: seconds to two decimals, and the start and end of a run.
    /// </summary>
    internal const string TimeFormatString = "{0:F2} sec";
    /// <summary>
    /// {0:T} is the culture's long time pattern, used for both the start time and the end time of a
    /// run.
    /// </summary>
    internal const string DateTimeFormatString = "{0:T} - {1:T}";

    internal DistanceInterval()
    {
    }

    internal DistanceInterval(QuarterMileDistance distance)
    {
        // The display name is derived from the distance itself.
        name = distance.ToXmlString();
        this.distance = distance;
    }

    public string Name
    {
        get => name;
        // Object initializer assignments run in the order written, so a later Distance overwrites
        // a Name set before it, and the reverse also holds.
        init => name = value;
    }

    internal QuarterMileDistance Distance
    {
        get => distance;
        init
        {
            name = value.ToXmlString();
            distance = value;
        }
    }

    /// <summary>
    /// The distance is in metres (a metric run's eighth or quarter mile).
    /// </summary>
    public bool IsMeters { get; init; }

    public string Dates { get; init; }

    public string Time
    {
        get => time;
        set => SetProperty(ref time, value);
    }

    public string Speed
    {
        get => speed;
        set => SetProperty(ref speed, value);
    }

    public bool IsCompleted
    {
        get => isCompleted;
        internal set
        {
            if (SetProperty(ref isCompleted, value))
            {
                OnPropertyChanged(nameof(IsNotLast));
            }
        }
    }

    public bool IsLast
    {
        get => isLast;
        internal set
        {
            if (SetProperty(ref isLast, value))
            {
                // IsNotLast is derived from isLast, so its change is raised along with it.
                OnPropertyChanged(nameof(IsNotLast));
            }
        }
    }

    public bool IsNotLast => !isLast;

    /// <summary>
    /// Name and Time separated by two spaces.
    /// </summary>
    public override string ToString() => $"{Name}  {Time}";

    /// <summary>
    /// Writes the fields directly, so no property-change notices are raised. Name, Distance and
    /// Dates are kept.
    /// </summary>
    internal void Reset()
    {
        isCompleted = false;
        isLast = false;
        time = null;
        speed = null;
    }
}
