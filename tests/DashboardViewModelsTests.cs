using WelmeBex.Dashboards;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.Mvvm.ViewModels.Dashboards;
using WelmeBex.Utilities;
using Xunit;
using Path = System.IO.Path;

namespace WelmeBex.Tests;

/// <summary>
/// The dashboard jobs through the view models the screens bind: a gauge added through the
/// new-display steps, moved and sized through the location editor.
/// </summary>
public class DashboardViewModelsTests : IDisposable
{
    private readonly string path = Path.Combine(Path.GetTempPath(), $"{Guid.NewGuid():N}.dashboard");

    public void Dispose()
    {
        File.Delete(path);
        File.Delete(path + ".bkp");
    }

    private SingleDashboardPage LoadPage()
    {
        var page = new TestDashboardPage(path);
        var loaded = new TaskCompletionSource();
        page.BeginLoadAndInflate(_ => loaded.SetResult());
        Assert.True(loaded.Task.Wait(TimeSpan.FromSeconds(30)));
        return page;
    }

    [Fact]
    public void GaugeMovedAndSizedInTheLocationEditorIsSavedWithinItsBounds()
    {
        var page = LoadPage();
        page.AddDashboardItem(PlatformContext.Instance, new RadialGaugeDashboardItem(new LoggableItem(WelmeBex.OBD2.Parameters.PID.SAE.EngineRPM),
            new PanelLayoutLocation(30, 30, 10, 20), page, new RadialGaugeConfiguration(new GaugeRadialStyle(RadialGaugeBuiltInStyle.Dark))));

        var editor = new GaugeLocationEditorViewModel(page, page.DashboardItems[0]) { Left = "55.5", Top = "120", Width = "x" };
        Assert.True(editor.HasErrors);
        editor.OnDisappearing();

        var location = Assert.Single(LoadPage().DashboardItems).Location;
        Assert.Equal(55.5f, location.LeftPercentage);
        Assert.Equal(100, location.TopPercentage);
        Assert.Equal(30, location.WidthPercentage);
    }
}
