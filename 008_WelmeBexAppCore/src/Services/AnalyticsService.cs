// Stands in for the app's analytics service, which is not rebuilt here: the events go to the debug
// log and nowhere else.
using System.Diagnostics;
using WelmeBex.Utilities.Services;

namespace WelmeBex.AppCore.Services;

public class AnalyticsService : IAnalyticsService
{
    public void LogEvent(AnalyticsEvent analyticsEvent) => Trace.WriteLine($"Analytics: {analyticsEvent.Name} ({analyticsEvent.Duration}, {(analyticsEvent.Success ? "succeeded" : "failed")})");

    public void LogEvent(string name) => Trace.WriteLine($"Analytics: {name}");
}
