using Xunit;

namespace WelmeBex.Tests;

/// <summary>
/// The main page as the host shows it after the start: it connects to the adapter the
/// preferences name (the emulated one at first) and its launcher opens each area.
/// </summary>
public class MainNavigationTests
{
    [Fact]
    public void TheMainPageConnectsAndItsLauncherReachesEachArea()
    {
        string[] areas = ["Dashboards", "Trouble Codes", "Monitors", "Trips", "Maps", "Settings", "Help"];
        string output = StartTests.RunHost("tap Connect\n" + string.Concat(areas.Select(area => $"tap {area}\nback\n")) + "quit\n");

        string[] pages = output.Split("== ", StringSplitOptions.RemoveEmptyEntries);
        Assert.StartsWith("MainPage", pages[1]);
        Assert.Contains("label: Not Connected", pages[1]);
        Assert.Contains("label: Connected", pages[2]);
        Assert.Contains("button: Disconnect", pages[2]);
        for (int i = 0; i < areas.Length; i++)
        {
            string opened = pages[3 + 2 * i];
            Assert.False(opened.StartsWith("MainPage"), opened);
            Assert.True(!opened.StartsWith("Alert") || opened.Contains(areas[i]), opened);
            Assert.StartsWith("MainPage", pages[4 + 2 * i]);
        }
    }
}
