namespace WelmeBex.Utilities.Services;

/// <summary>
/// Records what the user does, for the app's usage figures.
/// </summary>
public interface IAnalyticsService
{
    void LogEvent(AnalyticsEvent analyticsEvent);

    void LogEvent(string name);
}

/// <summary>
/// The events the app's core records.
/// </summary>
public enum CoreEvents
{
    TroubleCodesCleared,
}

/// <summary>
/// An event with how long it took and whether it succeeded.
/// </summary>
public class AnalyticsEvent(CoreEvents name)
{
    public CoreEvents Name { get; } = name;

    public TimeSpan Duration { get; init; }

    public bool Success { get; init; }
}
