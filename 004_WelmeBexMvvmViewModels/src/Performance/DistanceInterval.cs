using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.Utilities.Performance;

namespace WelmeBex.Mvvm.ViewModels.Performance;

/// <summary>
/// One row per quarter-mile distance split; Name comes from the distance's XML string and never
/// changes after construction.
/// </summary>
public class DistanceInterval : ObservableViewModel
{
    private readonly string name;
    private readonly QuarterMileDistance distance;
    private string time;
    private string speed;
    private bool isCompleted;
    private bool isLast;

    internal DistanceInterval(QuarterMileDistance distance)
    {
        name = distance.ToXmlString();
        this.distance = distance;
    }

    public string Name => name;

    internal QuarterMileDistance Distance => distance;

    public string Time
    {
        set => setProperty(ref time, value);
    }

    public string Speed
    {
        set => setProperty(ref speed, value);
    }

    public bool IsCompleted
    {
        get => isCompleted;
        internal set
        {
            // IsNotLast is derived from isLast, so listeners are re-notified whenever either flag
            // actually changes.
            if (setProperty(ref isCompleted, value))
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
            if (setProperty(ref isLast, value))
            {
                OnPropertyChanged(nameof(IsNotLast));
            }
        }
    }

    public bool IsNotLast => !isLast;

    /// <summary>
    /// Writes the fields directly, so no property-change notifications are raised; bound views keep
    /// showing old values until something else refreshes them.
    /// </summary>
    internal void Reset()
    {
        isCompleted = false;
        isLast = false;
        time = null;
        speed = null;
    }
}
