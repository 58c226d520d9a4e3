/*
 * Checks two shared MAUI pieces. The validation behaviour's IsValid follows its IsTextValid flag,
 * never the entry's text. The launcher grid orders its items by display order and gives each one
 * its own row.
 */
using Microsoft.Maui.Controls;
using OBDFusion.Behaviors;
using OBDFusion.Primitives;
using WelmeBex.AppCore.Primitives;
using Xunit;

namespace WelmeBex.Tests;

/// <summary>
/// The app's shared views and behaviours (part 007).
/// </summary>
public class ViewsTests
{
    [Fact]
    public void TextBindingValidationBehaviorTakesTheBoundFlagAndNotTheText()
    {
        var behavior = new TextBindingValidationBehavior();
        var entry = new Entry { Text = "12" };
        entry.Behaviors.Add(behavior);
        Assert.False(behavior.IsValid);

        behavior.IsTextValid = true;
        Assert.True(behavior.IsValid);

        // Emptying the text leaves IsValid true, because only the flag is read.
        entry.Text = "";
        Assert.True(behavior.IsValid);

        behavior.IsTextValid = false;
        Assert.False(behavior.IsValid);
    }

    /// <summary>
    /// The launcher's enabled items, in their order, each take a row of their own.
    /// </summary>
    [Fact]
    public void LauncherTilesTakeARowEach()
    {
        DashboardJobsTests.TestDisplay.Install();
        LauncherPageItem Item(int order, string title) =>
            new() { Id = order, Title = title, ImageSource80 = "", ImageSource32 = "", TargetType = null, Availability = PageAvailability.Launcher, PreferredDisplayOrder = order };
        // The items are given out of order. PreferredDisplayOrder 1, 2, 3 must place Maps, Trips
        // and Logs in rows 0, 1 and 2, one row definition each.
        var grid = new OBDFusion.Layouts.LauncherGrid { ItemsSource = [Item(2, "Trips"), Item(1, "Maps"), Item(3, "Logs")] };

        Assert.Equal([("Maps", 0), ("Trips", 1), ("Logs", 2)], grid.Children.Select(tile => (((LauncherPageItem)((TappableFrame)tile).ClickCommandParameter!).Title, Grid.GetRow((BindableObject)tile))));
        Assert.Equal(3, grid.RowDefinitions.Count);
    }
}
