namespace WelmeBex.Utilities;

/// <summary>
/// Lets a task run at most once an interval.
/// </summary>
public class RefreshLimiter(TimeSpan interval, DateTime lastRun)
{
    /// <summary>
    /// Whether the interval has passed since the last run; if so, this counts as a run.
    /// </summary>
    public bool ShouldTriggerATaskRun(DateTime now)
    {
        lock (this)
        {
            if (now - lastRun < interval)
                return false;

            lastRun = now;
            return true;
        }
    }
}
