using WelmeBex.Core.Graphics;
using Color = WelmeBex.Core.Graphics.Color;
using Path = System.IO.Path;
using WelmeBex.Core.Logging;
using WelmeBex.Dashboards;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.Dashboards.Management;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Units;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Services;
using WelmeBex.Utilities.Settings;
using WelmeBex.Utilities.Settings.Dashboards;
using WelmeBex.Utilities.VehicleManagement;
using Xunit;

namespace WelmeBex.Tests;

/// <summary>
/// Tests that write into the system temp folder delete their files, including any ".bkp" backup, in
/// finally blocks so that a failed assertion leaves nothing behind.
/// </summary>
public class DashboardsTests
{
    /// <summary>
    /// Builds a warning style with a single threshold and colour. The first test shows the warning
    /// it yields fires strictly above the threshold: with 100, a value of 150 warns and 100 does
    /// not.
    /// </summary>
    private static GaugeWarningStyle WarningAbove(double threshold, Color color)
    {
        var warnings = new GaugeWarningStyle();
        warnings.Value = threshold;
        warnings.Color = color;
        return warnings;
    }

    [Fact]
    public void DigitalStyleSavedAsTemplateLoadsBackWithItsHandsAndWarning()
    {
        // A fresh GUID in "N" form (32 hex digits, no dashes) with the style's own extension gives
        // each run a path that no other test uses.
        var path = Path.Combine(Path.GetTempPath(), $"{Guid.NewGuid():N}{GaugeDigitalStyle.FileExtension}");
        try
        {
            var saved = new GaugeDigitalStyle(DigitalGaugeBuiltInStyle.NeonGold) { Warning = WarningAbove(100, Color.Red) };
            saved.Save(path);

            // The target starts from default cursors and an empty warning style, so the cursor
            // colour and the warning it ends up with can only have come from the file.
            var loaded = new GaugeDigitalStyle { Warning = new GaugeWarningStyle() };
            loaded.Load(path);

            // The neon gold style is expected to bring back two cursors; the second one's colour
            // is compared with the RGB triple exactly as the style is expected to store it.
            Assert.Equal(2, loaded.Cursors.Count);
            Assert.Equal(Color.FromRgba(220, 200, 30), loaded.Cursors[1].Style.Color);
            var warning = Assert.Single(loaded.Warning.Warnings);
            Assert.True(warning.IsWarning(150));
            // A value equal to the threshold does not warn, so the comparison read back is
            // strictly greater-than.
            Assert.False(warning.IsWarning(100));
            Assert.Equal(Color.Red.AsMaui, warning.WarningColor);
        }
        finally
        {
            File.Delete(path);
        }
    }

    [Fact]
    public void MalformedTemplateLeavesTheStyleAsItWas()
    {
        var path = Path.GetTempFileName();
        try
        {
            // The XML is cut off in the middle of an attribute, so parsing fails before any
            // element is complete.
            File.WriteAllText(path, "<GaugeTemplate><Warning><GaugeWarning ThresholdValue=");
            var style = new GaugeDigitalStyle { Warning = WarningAbove(10, Color.White) };

            style.Load(path);

            // The warning set up before the load still fires at 11, so a failed load must not
            // clear or replace what the style already held.
            Assert.True(Assert.Single(style.Warning.Warnings).IsWarning(11));
        }
        finally
        {
            File.Delete(path);
        }
    }

    [Fact]
    public void WarningWithTwoComparisonsFiresOnlyInsideItsBand()
    {
        var document = new System.Xml.XmlDocument();
        // Two comparisons on one element form a band: the first sets the lower bound and the
        // second the upper. Both ends are exclusive, so 100 and 200 do not warn while 150 does.
        document.LoadXml("<Warnings><GaugeWarning ThresholdValue=\"100\" ThresholdComparison=\"GreaterThan\" Color=\"#FFFF0000\" ThresholdValue2=\"200\" ThresholdComparison2=\"LessThan\" /></Warnings>");
        var style = new GaugeWarningStyle();
        // Numbers are parsed with the invariant culture, so "100" and "200" read the same on any
        // machine locale.
        style.FromXml(document.DocumentElement, System.Globalization.CultureInfo.InvariantCulture);

        var warning = Assert.Single(style.Warnings);
        Assert.False(warning.IsWarning(100));
        Assert.True(warning.IsWarning(150));
        Assert.False(warning.IsWarning(200));
        Assert.Equal(100, warning.LowerValue);
        Assert.Equal(200, warning.UpperValue);
    }

    /// <summary>
    /// A minimal page containing one digital gauge. The location attributes live in their own XML
    /// namespace and give left, top, width and height as percentages of the page.
    /// </summary>
    private const string DigitalRpmPage =
        "<dashboarddescriptionfile fileversion=\"3\"><dashboardsettings backgroundcolorname=\"Black\" />" +
        "<dashboarditem type=\"DigitalGauge\"><loggableitem pidtype=\"SAE\" uniqueid=\"12\" title=\"Engine speed\" />" +
        "<location xmlns:e=\"urn:welmebex:dashboard:entry\" e:leftpercentage=\"10\" e:toppercentage=\"20\" e:widthpercentage=\"40\" e:heightpercentage=\"30\" />" +
        "</dashboarditem></dashboarddescriptionfile>";

    /// <summary>
    /// Uses TestDashboardPage so the page loads without a platform layout or map providers.
    /// </summary>
    private static SingleDashboardPage LoadPage(string path) => Load(new TestDashboardPage(path));

    /// <summary>
    /// Starts the asynchronous load and blocks until its callback runs, failing the test if that
    /// takes more than 30 seconds. The callback must run only once, because a second SetResult on
    /// the same TaskCompletionSource throws.
    /// </summary>
    private static SingleDashboardPage Load(SingleDashboardPage page)
    {
        var loaded = new TaskCompletionSource();
        page.BeginLoadAndInflate(_ => loaded.SetResult());
        Assert.True(loaded.Task.Wait(TimeSpan.FromSeconds(30)));
        return page;
    }

    private static RecordingCanvas Draw(IGaugeView view, double width = 200, double height = 100)
    {
        // Layout comes before Draw so the gauge knows its bounds; both use the same width and
        // height so the drawing fills the rect that was laid out.
        var gauge = (GaugeView)view;
        gauge.Layout(new Microsoft.Maui.Graphics.Rect(0, 0, width, height));
        // The proxy implements ICanvas, so the cast succeeds and every call the gauge makes on the
        // canvas is recorded.
        var canvas = RecordingCanvas.Create();
        gauge.Draw((Microsoft.Maui.Graphics.ICanvas)canvas, new Microsoft.Maui.Graphics.RectF(0, 0, (float)width, (float)height));
        return canvas;
    }

    /// <summary>
    /// Wraps an engine RPM value; its Response property encodes the value into raw bytes and runs
    /// it through the PID's converter, just as a live reading would be decoded.
    /// </summary>
    private static PIDResponseValue Rpm(double rpm) => new(PID.SAE.EngineRPM, rpm);

    [Fact]
    public void LoadedDigitalGaugeDrawsTheValueOfItsPid()
    {
        var path = Path.GetTempFileName();
        try
        {
            // The temp file is overwritten with the page XML, so this path is read as a dashboard
            // whatever name GetTempFileName gave it.
            File.WriteAllText(path, DigitalRpmPage);
            var page = LoadPage(path);

            var item = Assert.IsType<DigitalGaugeDashboardItem>(Assert.Single(page.DashboardItems));
            // Reads the width straight from the location's percentage attribute in DigitalRpmPage.
            Assert.Equal(40, item.Location.WidthPercentage);
            Assert.Contains(PID.SAE.EngineRPM, page.RequiredPIDs);
            // Setting a response on the page lets it reach the item that displays that PID; the
            // drawn text then shows the value as a whole number.
            page.SetPIDResponse(Rpm(1726).Response);

            var canvas = Draw(item.View);
            Assert.Contains("1726", canvas.Strings);
            Assert.Contains("Engine speed", canvas.Strings);
            // Drawn again with the value unchanged (any redraw), it still shows its title and value.
            canvas = Draw(item.View);
            Assert.Contains("1726", canvas.Strings);
            Assert.Contains("Engine speed", canvas.Strings);

            // A reading below zero, such as a timing advance of -10 degrees, is shown (it showed the last one).
            File.WriteAllText(path, DigitalRpmPage.Replace("uniqueid=\"12\"", "uniqueid=\"14\""));
            // The file is rewritten with another uniqueid and loaded into a new page, so the
            // earlier page and the value it held play no part in this check.
            page = LoadPage(path);
            page.SetPIDResponse(PID.SAE.TimingAdvance.Converter.Convert([108], DateTime.Now, UnitSystem.Metric).PIDResponse);
            // StartsWith accepts any decimal part or units the gauge appends after "-10".
            Assert.Contains(Draw(Assert.Single(page.DashboardItems).View).Strings, text => text.StartsWith("-10"));
        }
        finally
        {
            File.Delete(path);
        }
    }

    /// <summary>
    /// A gauge added, here on the GPS latitude, is saved and loads back, and Select PID takes the GPS
    /// as supported (it was dropped as it loaded, and warned "Configuration Needed").
    /// </summary>
    [Fact]
    public void AddedGaugeIsSavedAndLoadsBack()
    {
        var path = Path.GetTempFileName();
        try
        {
            File.WriteAllText(path, DigitalRpmPage);
            var page = LoadPage(path);
            // The new item is placed at 25% left and top with 50% width and height; the reloaded
            // item's left of 50 is compared against this.
            var speed = new DigitalGaugeDashboardItem(new LoggableItem(PID.GPSLatitude), new PanelLayoutLocation(25, 25, 50, 50), page,
                new DigitalGaugeConfiguration(new GaugeDigitalStyle(DigitalGaugeBuiltInStyle.NeonGold)));
            page.AddDashboardItem(PlatformContext.Instance, speed);
            // Saving is expected to leave a ".bkp" copy next to the file, which the assertion at
            // the end checks and the finally block removes.
            page.Save();

            var reloaded = LoadPage(path);

            // The reloaded page keeps the original digital gauge at index 0 and the added one at
            // index 1, so items come back in the order they were added.
            Assert.Equal(2, reloaded.DashboardItems.Count);
            var item = reloaded.DashboardItems[1];
            Assert.Same(PID.GPSLatitude, item.LoggableItem.PID);
            // The support service is built with a new ScanTool and no other dependencies, so its
            // answer for the GPS item depends only on the item itself.
            Assert.True(new WelmeBex.AppCore.PIDs.LoggableItemSupportService(new WelmeBex.OBD2.ScanTool(), null, null).IsSupportedAsync(item.LoggableItem).Result);
            Assert.Equal(50, item.Location.LeftPercentage);
            // The cursor colour is the one the neon gold style gave the added gauge, so the style
            // was written with the item and read back.
            Assert.Equal(Color.FromRgba(220, 200, 30), ((DigitalGaugeConfiguration)item.ViewSettings).Style.Cursors[1].Style.Color);
            Assert.True(File.Exists(path + ".bkp"));
        }
        finally
        {
            File.Delete(path);
            File.Delete(path + ".bkp");
        }
    }

    [Fact]
    public void MalformedDashboardLoadsFromItsBackup()
    {
        var path = Path.GetTempFileName();
        try
        {
            // The main file is truncated XML, while the backup next to it holds a valid page.
            File.WriteAllText(path, "<dashboarddescriptionfile><dashboarditem type=\"DigitalGauge\"><loggable");
            File.WriteAllText(path + ".bkp", DigitalRpmPage);

            // The page is expected to fall back to the ".bkp" copy, since its single digital gauge
            // can only have come from there.
            var page = LoadPage(path);

            Assert.IsType<DigitalGaugeDashboardItem>(Assert.Single(page.DashboardItems));
        }
        finally
        {
            File.Delete(path);
            File.Delete(path + ".bkp");
        }
    }

    /// <summary>
    /// Items of types that this version doesn't build from a dashboard item (another version's map
    /// item, a gauge it lacks) are left out, and the page's other gauges load.
    /// </summary>
    [Fact]
    public void ItemsOfTypesNotBuiltAreLeftOutAndTheOtherGaugesLoad()
    {
        var path = Path.GetTempFileName();
        try
        {
            // Two items are inserted ahead of the digital gauge: a "MapGauge" written as an
            // ordinary dashboarditem element and an "OEMDashboardGauge" with an empty location.
            // Neither should stop the digital gauge after them from loading.
            File.WriteAllText(path, DigitalRpmPage.Replace("<dashboarditem type=\"DigitalGauge\">", "<dashboarditem type=\"MapGauge\"><loggableitem pidtype=\"SAE\" uniqueid=\"13\" />" +
                "</dashboarditem><dashboarditem type=\"OEMDashboardGauge\"><location /></dashboarditem><dashboarditem type=\"DigitalGauge\">"));

            // Only the digital gauge survives. A map gauge does load when it is written as a
            // dashboardmapitem, as MapPage and the map tests show.
            Assert.IsType<DigitalGaugeDashboardItem>(Assert.Single(LoadPage(path).DashboardItems));
        }
        finally
        {
            File.Delete(path);
        }
    }

    /// <summary>
    /// A fresh temp path under a ".dashboard" name with no file behind it yet; the page still
    /// loads, with no items, and the tests then add gauges to it and save.
    /// </summary>
    private static SingleDashboardPage EmptyPage() => LoadPage(Path.Combine(Path.GetTempPath(), $"{Guid.NewGuid():N}.dashboard"));

    /// <summary>
    /// An arc's and a clock's styles come back with their page: the arc's place, neon rim and multiplier, the
    /// clock's neon hands (the page was read with default styles).
    /// </summary>
    [Fact]
    public void ArcAndClockKeepTheirStylesWhenTheirPageIsLoadedAgain()
    {
        var page = EmptyPage();
        try
        {
            var arcStyle = new GaugeArcStyle(ArcGaugeBuiltInStyle.NeonOrange);
            // The location is changed after construction, so the saved file must carry the edited
            // frame setting and not only the built-in style's values.
            arcStyle.Frame.GaugeLocation = ArcGaugeLocation.Top;
            page.AddDashboardItem(PlatformContext.Instance, new ArcGaugeDashboardItem(new LoggableItem(PID.SAE.EngineRPM), new PanelLayoutLocation(0, 0, 50, 50), page, new ArcGaugeConfiguration(arcStyle) { ValueMultiplier = ValueMultiplier.TenFold }));
            page.AddDashboardItem(PlatformContext.Instance, new ClockGaugeDashboardItem(new LoggableItem(PID.SAE.EngineRPM), new PanelLayoutLocation(50, 0, 50, 50), page,
                new ClockGaugeConfiguration(new GaugeClockStyle(ClockGaugeBuiltInStyle.NeonCobalt))));
            page.Save();

            // Reloading through FilePath picks up the file that Save just wrote.
            var items = LoadPage(page.FilePath).DashboardItems;

            var arc = (GaugeArcStyle)items[0].ViewSettings.Style;
            Assert.Equal(ArcGaugeLocation.Top, arc.Frame.GaugeLocation);
            Assert.Equal(arcStyle.RimColor, arc.RimColor);
            Assert.Equal(ValueMultiplier.TenFold, ((ArcGaugeConfiguration)items[0].ViewSettings).ValueMultiplier);
            // The neon cobalt hands' colour is compared with the exact RGB values the clock style
            // is expected to hold.
            Assert.Equal(Color.FromRgba(67, 142, 225), items[1].ViewSettings.Style.Cursors[0].Style.Color);
        }
        finally
        {
            File.Delete(page.FilePath);
            File.Delete(page.FilePath + ".bkp");
        }
    }

    /// <summary>
    /// A radial template saved from the Dark style loads back with its frame, colours, title and
    /// needle (the styles other than neon saved zeroed parts).
    /// </summary>
    [Fact]
    public void RadialDarkTemplateLoadsBackWithItsFrameColoursAndNeedle()
    {
        var path = Path.GetTempFileName();
        try
        {
            // The Dark template is saved and then loaded into a NeonRed style, so every asserted
            // value must come from the file and not from the target's defaults.
            new GaugeRadialStyle(RadialGaugeBuiltInStyle.Dark).Save(path);
            var style = new GaugeRadialStyle(RadialGaugeBuiltInStyle.NeonRed);
            style.Load(path);

            Assert.Equal(0.08f, style.Frame.FrameThickness);
            // Hex strings are compared so that a colour that reads back equal in ARGB counts as
            // the same colour.
            Assert.Equal(Color.FromWhite(0.15f).Hex, style.Frame.InnerBackgroundColor.Hex);
            Assert.Equal(0.25f, style.Frame.TitleFontScale);
            Assert.Equal(Color.White.Hex, style.Needle.Color.Hex);
        }
        finally
        {
            File.Delete(path);
        }
    }

    [Fact]
    public void GraphGaugeDrawsItsPidValuesAsALineBetweenItsMinimumAndMaximum()
    {
        var page = EmptyPage();
        // A LINE graph scaled from 0 to 4000. Both values drawn below fall inside this range.
        var configuration = new GraphGaugeConfiguration(new GaugeGraphStyle(GraphGaugeBuiltInStyle.DefaultRed)) { MinValue = 0, MaxValue = 4000, GraphType = GraphGaugeType.LINE };
        var graph = new GraphGaugeDashboardItem(new LoggableItem(PID.SAE.EngineRPM), new PanelLayoutLocation(0, 0, 50, 50), page, configuration);
        page.AddDashboardItem(PlatformContext.Instance, graph);
        // Two readings, 1000 then 3000, become the last two points of the line.
        page.SetPIDResponse(Rpm(1000).Response);
        page.SetPIDResponse(Rpm(3000).Response);

        var canvas = Draw(graph.View, 200, 200);

        // The graph strokes exactly one path, and that path is its line.
        var line = (Microsoft.Maui.Graphics.PathF)Assert.Single(canvas.Calls, call => call.Name == "DrawPath").Arguments[0];
        // With 200 px of height the asserted Y values fit a plot band from 180 at the minimum up
        // to 20 at the maximum. 1000 is a quarter of the range, 180 - 0.25 × 160 = 140, and 3000
        // gives 180 - 0.75 × 160 = 60. The newest point sits at X 180.
        Assert.Equal(140, line.Points.ElementAt(line.Count - 2).Y, 1);
        Assert.Equal(60, line.LastPoint.Y, 1);
        Assert.Equal(180, line.LastPoint.X, 1);
        Assert.Contains(canvas.Calls, call => call.Name == "set_StrokeColor" && Color.Red.AsMaui.Equals(call.Arguments[0]));
    }

    /// <summary>
    /// A graph's buffer before its gauge has a size (unbounded) keeps the range of its values.
    /// </summary>
    [Fact]
    public void GraphBufferOfUnboundedSizeKeepsTheRangeOfItsValues()
    {
        // With no size set the buffer has no bound, so both values added are kept.
        var buffer = new DataBuffer();
        buffer.Add(3000);
        buffer.Add(1000);

        // Insertion order does not matter: the larger value was added first, yet the minimum and
        // maximum still come out as 1000 and 3000.
        Assert.Equal((1000, 3000), (buffer.MinValue, buffer.MaxValue));
    }

    /// <summary>
    /// A graph of a built-in style draws its grid lines with their labels, its axes and its line
    /// at a visible width (the style's axis sizes stayed zero).
    /// </summary>
    [Fact]
    public void GraphGaugeOfABuiltInStyleDrawsItsLabelledGridAndVisibleLines()
    {
        var page = EmptyPage();
        var configuration = new GraphGaugeConfiguration(new GaugeGraphStyle(GraphGaugeBuiltInStyle.DefaultGreen)) { MinValue = 0, MaxValue = 4000 };
        var graph = new GraphGaugeDashboardItem(new LoggableItem(PID.SAE.EngineRPM), new PanelLayoutLocation(0, 0, 50, 50), page, configuration);
        page.AddDashboardItem(PlatformContext.Instance, graph);
        page.SetPIDResponse(Rpm(1000).Response);

        var canvas = Draw(graph.View, 200, 200);

        // The grid labels at the ends of the range are drawn as plain whole numbers, matching
        // MinValue and MaxValue.
        Assert.Contains("0", canvas.Strings);
        Assert.Contains("4000", canvas.Strings);
        Assert.Contains(canvas.Calls, call => call.Name == "set_FontSize" && (float)call.Arguments[0] > 0);
        // A zero stroke width would make lines invisible, so no recorded StrokeSize setter may
        // receive zero.
        Assert.DoesNotContain(canvas.Calls, call => call.Name == "set_StrokeSize" && (float)call.Arguments[0] == 0);
    }
    [Fact]
    public async Task GaugeAddedThroughTheManagerIsMovedResizedStyledAndFoundAfterAReload()
    {
        // The vehicles, dashboards and templates all live in a temp folder of their own, which the
        // helpers below are pointed at.
        string folder = Directory.CreateTempSubdirectory().FullName;
        var vehicles = await ActiveVehicle(folder);

        // The manager gives the active vehicle a single page, and Load waits until that page has
        // finished inflating.
        var page = Load(Assert.Single(await Manager(vehicles, folder).GetPagesAsync()));
        var graph = new GraphGaugeDashboardItem(new LoggableItem(PID.SAE.EngineRPM), new PanelLayoutLocation(20, 20, 10, 10), page, new GraphGaugeConfiguration(new GaugeGraphStyle()));
        page.AddDashboardItem(PlatformContext.Instance, graph);
        var view = (GaugeView)graph.View;
        // The view is laid out at 200 by 200 so that the touch coordinates below fall inside or at
        // its edges.
        view.Layout(new Microsoft.Maui.Graphics.Rect(0, 0, 200, 200));
        // Edit mode must be enabled first; the touch motions below only move and resize the gauge
        // while it is on.
        view.SetEditMode(GaugeEditMode.EDIT_MODE_ENABLED);
        IHandleTouchMotion touch = view;
        // The first gesture starts inside the view and drags by (100, 60). The second starts at
        // 195, 195, near the bottom-right corner, and drags by (100, 60) again.
        touch.DoTouchMotion(TouchMotion.Down, 50, 50);
        touch.DoTouchMotion(TouchMotion.Move, 150, 110);
        touch.DoTouchMotion(TouchMotion.Down, 195, 195);
        touch.DoTouchMotion(TouchMotion.Move, 295, 255);
        graph.ViewSettings.SetStyle(new GaugeGraphStyle(GraphGaugeBuiltInStyle.NeonCyan));
        ((GraphGaugeConfiguration)graph.ViewSettings).NumberOfPoints = 120;
        // ChangesMade(true) is expected to persist the page, since the reload below reads a new
        // page from the manager and finds the edits.
        graph.ChangesMade(true);

        var reloaded = Load(Assert.Single(await Manager(vehicles, folder).GetPagesAsync()));

        var item = Assert.IsType<GraphGaugeDashboardItem>(Assert.Single(reloaded.DashboardItems));
        // After the reload the expected left and top are 20%, and width and height grow from 10%
        // to about 22% each, within one decimal place.
        Assert.Equal((20, 20), (item.Location.LeftPercentage, item.Location.TopPercentage));
        Assert.Equal(22, item.Location.WidthPercentage, 1);
        Assert.Equal(22, item.Location.HeightPercentage, 1);
        // The neon cyan style set after the touches is expected to reach the file, since its graph
        // colour comes back as cyan.
        Assert.Equal(WelmeBex.Core.Graphics.Colors.Cyan, ((GraphGaugeConfiguration)item.ViewSettings).GraphStyle.Axis.GraphColor);
        Assert.Equal(120, ((GraphGaugeConfiguration)item.ViewSettings).NumberOfPoints);
    }

    [Fact]
    public void PushButtonDrawsItsTextAndATapRunsItsActionThroughTheResponder()
    {
        var responder = new TestResponder();
        // The page is built with the recording responder, so the button's action reaches it
        // through the page.
        var page = Load(new TestDashboardPage(Path.Combine(Path.GetTempPath(), $"{Guid.NewGuid():N}.dashboard"), responder));
        // The zero width and height in the location do not matter here, because the view is drawn
        // at 200 by 200 below.
        var button = new PushButtonDashboardItem(new LoggableItem(PID.SAE.EngineRPM), new PanelLayoutLocation(20, 20, 0, 0), page,
            new PushButtonGaugeConfiguration(new GaugePushButtonStyle(PushButtonGaugeBuiltInStyle.NeonGreen)) { Action = PushButtonAction.ResetTrip });
        page.AddDashboardItem(PlatformContext.Instance, button);
        page.SetPIDResponse(Rpm(1000).Response);

        // Before any tap the button draws the name of its action as its text.
        Assert.Contains("ResetTrip", Draw(button.View, 200, 200).Strings);

        var view = (PushButtonGaugeView)button.View;
        var tap = view.GestureRecognizers.OfType<TapGestureRecognizer>().Single();
        // TapGestureRecognizer's SendTapped is not public, so it is called through reflection with
        // the view as the sender and a null second argument, the same path a real tap takes.
        typeof(TapGestureRecognizer).GetMethod("SendTapped", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)!.Invoke(tap, [view, null]);
        // Exactly one action was recorded, so the tap ran the reset once and nothing else.
        Assert.Equal(["ResetTrip"], responder.Actions);
    }

    /// <summary>
    /// Records the name of each action it is asked to run instead of running it.
    /// </summary>
    private sealed class TestResponder : IPushButtonGaugeResponder
    {
        public List<string> Actions { get; } = new();

        /// <summary>
        /// Always false, so the button never sees logging as active.
        /// </summary>
        public bool IsLoggingActive => false;

        /// <summary>
        /// Records the name, then calls actionStarted synchronously before returning a completed
        /// task, so the caller never waits.
        /// </summary>
        private Task Run(string action, Action actionStarted)
        {
            Actions.Add(action);
            actionStarted();
            return Task.CompletedTask;
        }

        public Task ResetTotalFuelEconomyAsync(Action actionStarted) => Run("ResetTotalFuelEconomy", actionStarted);

        public Task StartOrStopLoggingAsync(Action actionStarted) => Run("StartOrStopLogging", actionStarted);

        public Task CalibrateDeviceSensorsAsync(Action actionStarted) => Run("CalibrateDeviceSensors", actionStarted);

        public Task ResetTripAsync(Action actionStarted) => Run("ResetTrip", actionStarted);
    }

    [Fact]
    public void GraphStyleSavedAsATemplateLoadsBackAndIsDeleted()
    {
        // The helper writes templates under the temp folder through the TestFolders override.
        var folders = new TestFolders(Directory.CreateTempSubdirectory().FullName);
        var saved = new GaugeGraphStyle(GraphGaugeBuiltInStyle.BlackBlue);
        saved.Axis.NumberOfYAxisLabels = 5;
        // The file lands in the graph gauge's template folder, named after the template with the
        // gauge template extension; the path rebuilt below must match it for the load and the
        // delete check to work.
        GaugeStyleTemplateHelper.SaveGraphTemplate(folders, "Blue graph", saved);
        var path = Path.Combine(folders.GetDashboardTemplateDirectoryForDashboardItemType(DashboardItemType.GraphGauge), "Blue graph" + WelmeBex.Core.FilesInfo.GaugeTemplateFileExtension);

        var loaded = new GaugeGraphStyle();
        loaded.Load(path);

        // The colour is built from RGB values, and the count of Y-axis labels set before the save
        // comes back as 5.
        Assert.Equal(new Color(26, 131, 255), loaded.Axis.GraphColor);
        Assert.Equal(5, loaded.Axis.NumberOfYAxisLabels);
        Assert.Equal(Color.White, loaded.Frame.InnerBackgroundColor);
        // Deleting by type, folders and name removes the same file whose path was built above.
        GaugeStyleTemplateHelper.DeleteTemplate(DashboardItemType.GraphGauge, folders, "Blue graph");
        Assert.False(File.Exists(path));
    }

    /// <summary>
    /// A map style saved as a template loads back with its frame, in the form written now (the
    /// frame in its own element) and in the form first written (the frame's values in the style's
    /// element); a template was skipped and the first form's frame threw.
    /// </summary>
    [Fact]
    public void MapStyleSavedAsATemplateLoadsBackWithItsFrame()
    {
        var folders = new TestFolders(Directory.CreateTempSubdirectory().FullName);
        var saved = new GaugeMapStyle();
        // The frame values are changed from their defaults, so reading them back proves they came
        // from the file.
        saved.Frame.InnerBackgroundColor = Color.Red;
        saved.Frame.BevelWidth = 0.1f;
        GaugeStyleTemplateHelper.SaveMapTemplate(folders, "Red map", saved);
        var path = Path.Combine(folders.GetDashboardTemplateDirectoryForDashboardItemType(DashboardItemType.MapGauge), "Red map" + WelmeBex.Core.FilesInfo.GaugeTemplateFileExtension);

        // The first pass loads the file as written. The second strips the GaugeFrameStyle element
        // tags but keeps their contents, so the frame's values then sit directly in the style's
        // element.
        foreach (string text in new[] { File.ReadAllText(path), File.ReadAllText(path).Replace("<GaugeFrameStyle>", "").Replace("</GaugeFrameStyle>", "") })
        {
            File.WriteAllText(path, text);
            var loaded = new GaugeMapStyle();
            loaded.Load(path);

            // The colours are compared as ARGB integers.
            Assert.Equal(Color.Red.AsInt32AlphaRGB, loaded.Frame.InnerBackgroundColor.AsInt32AlphaRGB);
            Assert.Equal(0.1f, loaded.Frame.BevelWidth);
        }
    }

    /// <summary>
    /// A map gauge needs its own element name, dashboardmapitem; written as a plain dashboarditem
    /// it is left out, as an earlier test shows.
    /// </summary>
    private const string MapPage =
        "<dashboarddescriptionfile fileversion=\"3\"><dashboardmapitem type=\"MapGauge\"><loggableitem pidtype=\"SAE\" uniqueid=\"13\" title=\"Speed\" />" +
        "<location xmlns:e=\"urn:welmebex:dashboard:entry\" e:leftpercentage=\"0\" e:toppercentage=\"0\" e:widthpercentage=\"50\" e:heightpercentage=\"50\" />" +
        "</dashboardmapitem></dashboarddescriptionfile>";

    /// <summary>
    /// Swaps the process-wide IPlatformApplication.Current for one whose services provide the map
    /// renderer (a new one per request) and a single map provider service. The finally block
    /// restores the previous value even when the test throws.
    /// </summary>
    private static void WithAppMaps(Action test)
    {
        var running = IPlatformApplication.Current;
        IPlatformApplication.Current = new TestApplication(new Microsoft.Extensions.DependencyInjection.ServiceCollection()
            .AddTransient<IMapProvider, OBDFusion.Maps.MapRenderer>().AddSingleton<IMapProviderService, OBDFusion.Maps.MapProviderService>().BuildServiceProvider());
        try
        {
            test();
        }
        finally
        {
            IPlatformApplication.Current = running;
        }
    }

    /// <summary>
    /// VisualElement's parameterless SendLoaded is not public, so it is called through reflection.
    /// The tests below expect the map content to be in place once it has run.
    /// </summary>
    private static void SendLoaded(VisualElement view) =>
        typeof(VisualElement).GetMethod("SendLoaded", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, Type.EmptyTypes)!.Invoke(view, null);

    [Fact]
    public void MapGaugeShowsTheAppsMapInsideItsDrawnFrame() => WithAppMaps(() =>
    {
        var map = new MapGaugeView(PlatformContext.Instance, new MapGaugeConfiguration(new GaugeMapStyle()), new TestDashboardPreferences(), new TestLog());
        SendLoaded(map);

        Assert.IsType<OBDFusion.Maps.MapRenderer>(map.MapFrame.Content);
        // The frame is drawn by the view's first child. At 200 by 200 the filled ellipse is inset
        // 28 on each side, so it measures 200 - 2 × 28 = 144 across.
        var canvas = Draw((GaugeView)map.Children[0], 200, 200);
        Assert.Contains(canvas.Calls, call => call.Name == "FillEllipse" && call.Arguments.SequenceEqual(new object[] { 28F, 28F, 144F, 144F }));
    });

    [Fact]
    public void MapGaugeLoadedFromItsPageCentresAndMarksTheGpsLocation() => WithAppMaps(() =>
    {
        var path = Path.GetTempFileName();
        File.WriteAllText(path, MapPage);
        var item = Assert.IsType<MapGaugeDashboardItem>(Assert.Single(LoadPage(path).DashboardItems));
        var view = (MapGaugeView)item.View;
        SendLoaded(view);
        // The map object sits inside the renderer that the app's services put into the frame.
        var map = ((OBDFusion.Maps.MapRenderer)view.MapFrame.Content).Map;

        // A latitude on its own places no pin; the item needs both coordinates first.
        item.SetPIDResponse(new PIDResponse(PID.GPSLatitude, DateTime.Now, 48.85), UnitSystem.Metric);
        Assert.Empty(map.Pins);
        item.SetPIDResponse(new PIDResponse(PID.GPSLongitude, DateTime.Now, 2.35), UnitSystem.Metric);
        // The second latitude replaces the first, so both the centre and the single pin use 48.86
        // together with the longitude given earlier.
        item.SetPIDResponse(new PIDResponse(PID.GPSLatitude, DateTime.Now, 48.86), UnitSystem.Metric);

        Assert.Equal((48.86, 2.35), (map.VisibleRegion.Center.Latitude, map.VisibleRegion.Center.Longitude));
        var pin = Assert.Single(map.Pins);
        Assert.Equal((48.86, 2.35), (pin.Location.Latitude, pin.Location.Longitude));
        // Resetting the current value takes the pin away.
        item.ResetCurrentValue();
        Assert.Empty(map.Pins);
    });

    [Fact]
    public void MapModePickedInTheMapGaugesEditorShowsOnItsMapAndIsSaved() => WithAppMaps(() =>
    {
        var path = Path.GetTempFileName();
        File.WriteAllText(path, MapPage);
        var item = Assert.IsType<MapGaugeDashboardItem>(Assert.Single(LoadPage(path).DashboardItems));
        SendLoaded((MapGaugeView)item.View);
        // The editor is built on the loaded item, so the map mode it picks acts on the same view
        // whose map is checked below.
        var editor = new WelmeBex.Mvvm.ViewModels.Dashboards.Configuration.MapGaugeConfigurationViewModel(item, DashboardViewModelsTests.Stand<IUnitSystemProvider>(),
            DashboardViewModelsTests.Stand<WelmeBex.AppCore.Services.IDialogService>(), DashboardViewModelsTests.Stand<WelmeBex.AppCore.PIDs.ILoggableItemSupportService>(),
            DashboardViewModelsTests.Stand<WelmeBex.AppCore.Services.IErrorService>());

        // The index is looked up by the enum member's name, so the test does not depend on where
        // Satellite sits among the options.
        editor.MapModeSelectedIndex = Array.IndexOf(editor.MapModeOptions, nameof(MapDisplayMode.Satellite));
        // Closing the editor applies the picked mode to the map and saves the page; the assertions
        // check both the live map type and a fresh load of the file.
        editor.OnDisappearing();

        Assert.Equal(Microsoft.Maui.Maps.MapType.Satellite, ((OBDFusion.Maps.MapRenderer)((MapGaugeView)item.View).MapFrame.Content).Map.MapType);
        Assert.Equal(MapDisplayMode.Satellite, ((MapGaugeConfiguration)Assert.Single(LoadPage(path).DashboardItems).ViewSettings).MapDisplayMode);
    });

    /// <summary>
    /// An arc gauge given another PID in its editor asks its page for that PID once the editor
    /// closes, and is saved with it (OK threw: the arc's multiplier was no value of its enum). The
    /// arc redraws through the app's services.
    /// </summary>
    [Fact]
    public void ArcGaugeGivenAnotherPidInItsEditorIsReadAndSavedWithIt() => WithAppMaps(() =>
    {
        var page = EmptyPage();
        try
        {
            page.AddDashboardItem(PlatformContext.Instance, new ArcGaugeDashboardItem(new LoggableItem(PID.SAE.EngineRPM),
                new PanelLayoutLocation(30, 30, 10, 20), page, new ArcGaugeConfiguration(new GaugeArcStyle())));
            // These answer objects are set up by member name, with properties keyed by their get_
            // accessor names; the selector dialog returns a selection that applies vehicle speed.
            var dialogs = Answers.Of<WelmeBex.AppCore.Services.IDialogService>();
            var selection = Answers.Of<WelmeBex.AppCore.Primitives.ILoggableItemSelectionResult>();
            Answers.For(selection).Results["get_ShouldApplyChanges"] = true;
            Answers.For(selection).Results["get_SelectedItem"] = new LoggableItem(PID.SAE.VehicleSpeed);
            Answers.For(dialogs).Results["DisplayLoggableItemSelector"] = selection;
            var editor = new WelmeBex.Mvvm.ViewModels.Dashboards.Configuration.ArcGaugeConfigurationViewModel(page.DashboardItems[0],
                Answers.Of<IUnitSystemProvider>(), dialogs, Answers.Of<WelmeBex.AppCore.PIDs.ILoggableItemSupportService>(), Answers.Of<WelmeBex.AppCore.Services.IErrorService>());

            // SelectPid runs first so that OK applies the new item. Both commands are waited on
            // synchronously because the lambda passed to WithAppMaps is not async.
            editor.SelectPidCommand.ExecuteAsync(null).Wait();
            editor.OKCommand.ExecuteAsync(null).Wait();
            // As in the map editor test, closing the editor is what applies the change to the page
            // and saves it.
            editor.OnDisappearing();

            // The page now asks only for vehicle speed; the engine RPM the arc started with is
            // gone.
            Assert.Equal([PID.SAE.VehicleSpeed], page.RequiredPIDs);
            var item = Assert.Single(LoadPage(page.FilePath).DashboardItems);
            Assert.Same(PID.SAE.VehicleSpeed, item.LoggableItem.PID);
            // After the change of PID the saved maximum is expected to be 170.
            Assert.Equal(170, ((ArcGaugeConfiguration)item.ViewSettings).MaxValue);
        }
        finally
        {
            File.Delete(page.FilePath);
            File.Delete(page.FilePath + ".bkp");
        }
    });

    /// <summary>
    /// Provides the services given to it and no application object, which is enough for the map
    /// tests.
    /// </summary>
    private sealed class TestApplication(IServiceProvider services) : IPlatformApplication
    {
        public IServiceProvider Services => services;

        public IApplication Application => null;
    }

    [Fact]
    public async Task DashboardDeletedForItsOnlyVehicleLosesItsLinkAndItsFile()
    {
        string folder = Directory.CreateTempSubdirectory().FullName;
        var vehicles = await ActiveVehicle(folder);
        var manager = Manager(vehicles, folder);
        // The manager must be initialized before pages can be added.
        await manager.InitializeAsync();
        var added = manager.AddNewDashboardPage(vehicles.ActiveVehicle);
        // The page is registered and then saved, so a file exists for the delete to remove.
        var page = manager.AddToDashboardPages(added);
        page.Save();

        // The delete names both the vehicle and the dashboard; this vehicle is the only one linked
        // to the dashboard, so the file goes with the link.
        manager.DeleteDashboard(vehicles.ActiveVehicle.Id, added.DashboardId);

        Assert.False(File.Exists(page.FilePath));
        // The reload confirms the deleted id is not linked to the vehicle any more.
        await manager.LoadDashboardsForActiveVehicleAsync();
        Assert.DoesNotContain(await manager.GetPagesAsync(), p => p.Id == added.DashboardId);
    }

    /// <summary>
    /// Manage Dashboards as its page drives it: the vehicle's dashboard cloned, copied for the
    /// vehicle and deleted, the page indexes kept in list order; the row deleted is no longer selected
    /// (a second Delete or Copy / Unlink acted on it again).
    /// </summary>
    [Fact]
    public async Task DashboardsManagedForTheActiveVehicleAreClonedCopiedAndDeleted()
    {
        // An OK answer to the add dialog makes the Add command clone the vehicle's dashboard.
        var (vehicles, manager, viewModel) = await ManagedDashboards(WelmeBex.AppCore.OperationResult.OK);
        var original = manager.CreateDashboardPage(Assert.Single(manager.GetDashboardsForVehicle(vehicles.ActiveVehicle)).Filename).FilePath;
        // The original file gets marked content so that the copy can later be recognised by what
        // it contains.
        File.WriteAllText(original, "<dashboarddescriptionfile />");
        SingleDashboardPage Row(int index) => viewModel.DashboardRows[index].DashboardView.Dashboard;

        await viewModel.OnPageAppearingAsync();
        await viewModel.AddNewDashboardCommand.ExecuteAsync(null);
        // Copy / Unlink on the first row moves the page to a new file: the path differs afterwards
        // and the original no longer exists.
        await viewModel.CopyOrUnlinkDashboardCommand.ExecuteAsync(viewModel.DashboardRows[0]);
        Assert.NotEqual(original, Row(0).FilePath);
        Assert.False(File.Exists(original));
        var dispatcher = new WelmeBex.Host.HostDispatcher();
        // A host dispatcher is made current, and the page and its collection view are built and
        // used on it, since controls need a dispatcher.
        Microsoft.Maui.Dispatching.DispatcherProvider.SetCurrent(dispatcher);
        Assert.Null(await dispatcher.InvokeAsync(async () =>
        {
            var rows = new OBDFusion.Pages.Dashboards.DashboardManagementPage(viewModel).FindByName<Microsoft.Maui.Controls.CollectionView>("rows");
            // The row is selected before the delete so the assertion can check that deleting
            // clears the selection; null is expected.
            rows.SelectedItem = viewModel.DashboardRows[0];
            await viewModel.DeleteDashboardCommand.ExecuteAsync(viewModel.DashboardRows[0]);
            return rows.SelectedItem;
        }));
        // Appearing again reloads the rows from the manager after the delete.
        await viewModel.OnPageAppearingAsync();

        Assert.True(viewModel.ChangesMade);
        var clone = Assert.Single(manager.GetDashboardsForVehicle(vehicles.ActiveVehicle));
        // One dashboard is left, at page index 0, and it is the first row, holding the copied
        // content.
        Assert.Equal((Row(0).Id, 0), (clone.DashboardId, clone.PageIndex));
        Assert.Equal("<dashboarddescriptionfile />", File.ReadAllText(Row(0).FilePath));
    }

    /// <summary>
    /// A blank dashboard added in Manage Dashboards is listed as a row, so the next one added takes
    /// the next page index (the list missed it, and the next took the same index).
    /// </summary>
    [Fact]
    public async Task BlankDashboardsAddedAreListedEachAtItsOwnPage()
    {
        // A No answer makes each Add create a blank dashboard instead of a clone.
        var (vehicles, manager, viewModel) = await ManagedDashboards(WelmeBex.AppCore.OperationResult.No);

        await viewModel.OnPageAppearingAsync();
        await viewModel.AddNewDashboardCommand.ExecuteAsync(null);
        await viewModel.AddNewDashboardCommand.ExecuteAsync(null);

        // The existing dashboard keeps index 0 and the two blank pages take 1 and 2, so each add
        // saw the one before it.
        Assert.Equal([0, 1, 2], manager.GetDashboardsForVehicle(vehicles.ActiveVehicle).Select(dashboard => dashboard.PageIndex));
        // The rows list the same dashboard ids in the same order as the manager does.
        Assert.Equal(manager.GetDashboardsForVehicle(vehicles.ActiveVehicle).Select(dashboard => dashboard.DashboardId),
            viewModel.DashboardRows.Select(row => row.DashboardInformation.DashboardId));
    }

    /// <summary>
    /// Manage Dashboards over a vehicle of its own, the add dialog answered as given.
    /// </summary>
    private static async Task<(WelmeBex.AppCore.Services.VehicleManagementService, DashboardManager, WelmeBex.Mvvm.ViewModels.Dashboards.Management.DashboardManagementViewModel)> ManagedDashboards(WelmeBex.AppCore.OperationResult addAnswer)
    {
        // Every call gets its own temp folder, so the vehicle and dashboard files of one test
        // never meet another's.
        string folder = Directory.CreateTempSubdirectory().FullName;
        var vehicles = new WelmeBex.AppCore.Services.VehicleManagementService(Answers.Of<WelmeBex.AppCore.Services.IDialogService>(),
            Answers.Of<WelmeBex.AppCore.Services.INavigationService>(), Answers.Of<WelmeBex.InAppPurchasing.IInAppPurchaseService>());
        // The vehicle service is initialized with the folder and the name "app" before a vehicle
        // is added and made active.
        await vehicles.InitializeAsync(folder, "app");
        await vehicles.SetActiveVehicle(vehicles.AddNewVehicle("1FTFW1E50PFA00000", 2023, "Ford", "F-150", string.Empty));
        var manager = Manager(vehicles, folder);
        await manager.InitializeAsync();
        var dialogs = Answers.Of<WelmeBex.AppCore.Services.IDialogService>();
        // The add command asks through ActionSheet, and this is the answer that call returns.
        Answers.For(dialogs).Results[nameof(WelmeBex.AppCore.Services.IDialogService.ActionSheet)] = addAnswer;
        // The two trailing dependencies are passed as null!; only the dependencies passed before
        // them are given real objects.
        return (vehicles, manager, new WelmeBex.Mvvm.ViewModels.Dashboards.Management.DashboardManagementViewModel(vehicles,
            new WelmeBex.AppCore.Services.DashboardService(vehicles, new TestDashboardPreferences(), manager), dialogs, null!, null!));
    }

    /// <summary>
    /// Creates the vehicle service on the folder and makes one new vehicle active, so the manager
    /// has a vehicle to attach dashboards to.
    /// </summary>
    private static async Task<TestVehicles> ActiveVehicle(string folder)
    {
        var vehicles = new TestVehicles();
        await vehicles.InitializeAsync(folder, "app");
        await vehicles.SetActiveVehicle(vehicles.AddNewVehicle("1FTFW1E50PFA00000", 2023, "Ford", "F-150", string.Empty));
        return vehicles;
    }

    /// <summary>
    /// The last argument is a factory that ignores all of its parameters except the path and builds
    /// a TestDashboardPage, so every page the manager makes can load without a layout.
    /// </summary>
    private static DashboardManager Manager(VehicleManagementBase vehicles, string folder) =>
        new(vehicles, new TestLog(), new TestFolders(folder), null, null, new TestDashboardPreferences(), null,
            (path, units, log, preferences, mainThread, responder) => new TestDashboardPage(path));

    /// <summary>
    /// Uses the base vehicle management unchanged, since the abstract class needs a concrete type
    /// to be created.
    /// </summary>
    private sealed class TestVehicles : VehicleManagementBase;

    /// <summary>
    /// Points the app data directory at the given folder, so the templates, dashboards and vehicles
    /// the code under test writes end up there.
    /// </summary>
    private sealed class TestFolders(string directory) : BaseDirectoryService
    {
        public override string AppDataDirectory => directory;
    }
}

/// <summary>
/// Loads round gauges (radial, arc, clock and compass) from page XML, draws them at 200 by 200, and
/// checks the angles of the lines and arcs that were drawn.
/// </summary>
public class RoundGaugesTests
{
    /// <summary>
    /// Builds a one-gauge page for the given item type, with the gauge's own settings placed as its
    /// view data. The item covers the top-left quarter of the page.
    /// </summary>
    private static string Page(string type, string viewData) =>
        "<dashboarddescriptionfile fileversion=\"3\"><dashboardsettings backgroundcolorname=\"Black\" />" +
        $"<dashboarditem type=\"{type}\"><loggableitem pidtype=\"SAE\" uniqueid=\"12\" title=\"Engine speed\" />" +
        "<location xmlns:e=\"urn:welmebex:dashboard:entry\" e:leftpercentage=\"0\" e:toppercentage=\"0\" e:widthpercentage=\"50\" e:heightpercentage=\"50\" />" +
        $"<viewdata>{viewData}</viewdata></dashboarditem></dashboarddescriptionfile>";

    /// <summary>
    /// Writes the page, loads it, expects exactly one item of type T, feeds it the RPM value and
    /// draws it. The recorded canvas is handed back through the out parameter.
    /// </summary>
    private static T LoadAndDraw<T>(string path, string page, double rpm, out RecordingCanvas canvas) where T : DashboardItem
    {
        File.WriteAllText(path, page);
        var item = Assert.IsType<T>(Assert.Single(LoadDashboardPage(path, out var loaded).DashboardItems));
        loaded.SetPIDResponse(new PIDResponseValue(PID.SAE.EngineRPM, rpm).Response);
        canvas = Draw(item.View);
        return item;
    }

    /// <summary>
    /// Hands the page back both as the return value and through the out parameter. The caller
    /// either waits the same 30 seconds or fails.
    /// </summary>
    private static SingleDashboardPage LoadDashboardPage(string path, out SingleDashboardPage page)
    {
        page = new TestDashboardPage(path);
        var loaded = new TaskCompletionSource();
        page.BeginLoadAndInflate(_ => loaded.SetResult());
        Assert.True(loaded.Task.Wait(TimeSpan.FromSeconds(30)));
        return page;
    }

    /// <summary>
    /// Always draws at 200 by 200, so the centre is at (100, 100) for the angle checks below.
    /// </summary>
    private static RecordingCanvas Draw(IGaugeView view)
    {
        var gauge = (GaugeView)view;
        gauge.Layout(new Microsoft.Maui.Graphics.Rect(0, 0, 200, 200));
        var canvas = RecordingCanvas.Create();
        gauge.Draw((Microsoft.Maui.Graphics.ICanvas)canvas, new Microsoft.Maui.Graphics.RectF(0, 0, 200, 200));
        return canvas;
    }

    /// <summary>
    /// The direction of a line, in degrees, as the round gauges measure it: sin right, cos down.
    /// </summary>
    private static double Direction(object[] line) =>
        Math.Atan2((float)line[2] - (float)line[0], (float)line[3] - (float)line[1]) * 180 / Math.PI;

    [Fact]
    public void RadialGaugeTurnsItsNeedleToThePidValueAndSavesItsScale()
    {
        var path = Path.GetTempFileName();
        try
        {
            // A 0 to 8000 scale with a multiplier of 1 and a value of 2000, which is a quarter of
            // the scale.
            var item = LoadAndDraw<RadialGaugeDashboardItem>(path, Page("RadialGauge", "<Radial ValueMultiplier=\"1\" MinValue=\"0\" MaxValue=\"8000\" />"), 2000, out var canvas);

            // A quarter of the 270 degree scale clockwise from its start at the lower left.
            var needle = canvas.Calls.Last(call => call.Name == "DrawLine").Arguments;
            // Direction -112.5 means the needle points left and up. The last DrawLine is the
            // needle.
            Assert.Equal(-112.5, Direction(needle), 1);
            Assert.Contains(canvas.Strings, text => text.Contains("2000"));

            // ChangesMade(true) saves the page, which the reload below reads back.
            item.ChangesMade(true);
            var reloaded = Assert.IsType<RadialGaugeDashboardItem>(Assert.Single(LoadDashboardPage(path, out _).DashboardItems));
            // The saved scale maximum is 8000, and the start angle of 225 is stored with the
            // frame.
            Assert.Equal(8000, ((RadialGaugeConfiguration)reloaded.ViewSettings).MaxValueScale);
            Assert.Equal(225, ((RadialGaugeConfiguration)reloaded.ViewSettings).GaugeStyle.Frame.AngleStart);
        }
        finally
        {
            File.Delete(path);
            File.Delete(path + ".bkp");
        }
    }

    /// <summary>
    /// A radial configuration made without a style reads a saved one with its style (loading
    /// threw: it had no style to read into).
    /// </summary>
    [Fact]
    public void RadialConfigurationMadeWithoutAStyleLoadsASavedOne()
    {
        var text = new System.Text.StringBuilder();
        // The configuration writes its own element inside a "ViewData" wrapper, so the document's
        // first child is the element that FromXml reads.
        using (var writer = System.Xml.XmlWriter.Create(text))
        {
            writer.WriteStartElement("ViewData");
            new RadialGaugeConfiguration(new GaugeRadialStyle(RadialGaugeBuiltInStyle.Dark)) { MaxValue = 8000 }.ToXml(writer, System.Globalization.CultureInfo.InvariantCulture);
            writer.WriteEndElement();
        }
        var document = new System.Xml.XmlDocument();
        document.LoadXml(text.ToString());

        // Built without a style, so FromXml must create the style while it reads.
        var loaded = new RadialGaugeConfiguration();
        loaded.FromXml(document.DocumentElement.FirstChild, System.Globalization.CultureInfo.InvariantCulture);

        Assert.Equal(8000, loaded.MaxValue);
        // The frame thickness is the one the Dark style was saved with.
        Assert.Equal(0.08f, loaded.Style.Frame.FrameThickness);
    }

    [Fact]
    public void ArcGaugeSweepsItsActiveArcToThePidValue()
    {
        var path = Path.GetTempFileName();
        try
        {
            // The arc's min and max are lowercase attributes, and the title comes from a nested
            // Config element.
            LoadAndDraw<ArcGaugeDashboardItem>(path, Page("ArcGauge", "<ArcGaugeConfiguration min=\"0\" max=\"8000\"><Config Title=\"RPM\" /></ArcGaugeConfiguration>"), 2000, out var canvas);

            // The arc up to the value is the last one stroked: a quarter of the 270 degree scale.
            var arc = (Microsoft.Maui.Graphics.PathF)canvas.Calls.Last(call => call.Name == "DrawPath").Arguments[0];
            // The first arc of the path runs from -135 to -202.5 degrees, a sweep of 67.5, which
            // is 2000 / 8000 × 270.
            Assert.Equal(-135, arc.GetArcAngle(0), 1);
            Assert.Equal(-202.5, arc.GetArcAngle(1), 1);
            // The value is printed with the "N2" format; comparing against the same format keeps
            // the check free of the machine's culture.
            Assert.Contains(2000.0.ToString("N2"), canvas.Strings);
            // The title's letters (30 wide here) run along the arc, each clear of the next, not bunched in three degrees.
            var title = canvas.Calls.Where(call => call.Name == "DrawString" && call.Arguments[0] is "R" or "P" or "M").Select(call => new Microsoft.Maui.Graphics.PointF((float)call.Arguments[1], (float)call.Arguments[2])).ToList();
            // One drawn string each for R, P and M. The recording canvas measures 0.6 of the font
            // size per character, and the check requires each letter to sit more than 30 from the
            // next.
            Assert.Equal(3, title.Count);
            Assert.All(title.Zip(title.Skip(1)), pair => Assert.True(pair.First.Distance(pair.Second) > 30));
        }
        finally
        {
            File.Delete(path);
        }
    }

    [Fact]
    public void ClockGivenAPidValueStillShowsTheTimeWithItsHands()
    {
        var path = Path.GetTempFileName();
        try
        {
            // 24-hour time with shape 0; the RPM value set below must not take the place of the
            // time on the clock's face.
            File.WriteAllText(path, Page("Clock", "<ClockGaugeConfiguration use24HourTime=\"True\" shape=\"0\" />"));
            var page = LoadDashboardPage(path, out _);
            var item = Assert.IsType<ClockGaugeDashboardItem>(Assert.Single(page.DashboardItems));
            page.SetPIDResponse(new PIDResponseValue(PID.SAE.EngineRPM, 2000).Response);
            ((IClockGaugeView)item.View).SetCustomTime(new DateTime(2024, 1, 1, 10, 30, 0));

            // Hour, minute and second hands: 315, 180 and 0 degrees clockwise from the top.
            var hands = Draw(item.View).Calls.Where(call => call.Name == "DrawLine").TakeLast(3).Select(call => Direction(call.Arguments)).ToList();
            // At 10:30:00 the hour hand is at 315 degrees clockwise from the top, the minute hand
            // at 180 and the second hand at 0. With up read as 180, clockwise from the top by θ
            // reads as 180 - θ, which gives -135, 0 and 180.
            Assert.Equal(-135, hands[0], 1);
            Assert.Equal(0, hands[1], 1);
            Assert.Equal(180, hands[2], 1);
        }
        finally
        {
            File.Delete(path);
        }
    }

    [Fact]
    public void CompassTurnsItsRoseSoTheHeadingStandsUnderItsNeedle()
    {
        var path = Path.GetTempFileName();
        try
        {
            // A 0 to 360 scale, and the value fed in, 90, is read as the heading.
            LoadAndDraw<CompassGaugeDashboardItem>(path, Page("CompassGauge", "<Radial ValueMultiplier=\"1\" MinValue=\"0\" MaxValue=\"360\" />"), 90, out var canvas);

            // Heading east: north is drawn to the left of the centre, the needle points up.
            var north = canvas.Calls.Single(call => call.Name == "DrawString" && (string)call.Arguments[0] == "N").Arguments;
            // The rose is turned so that north sits at the left of the centre, on the same row.
            // Its label lies 200 × 0.8 × 0.4 = 64 to the left: x = 36, y = 100.
            Assert.Equal(100 - (200 * 0.8F * 0.4F), (float)north[1], 2);
            Assert.Equal(100, (float)north[2], 2);
            // Abs is used because straight up reads as either +180 or -180 from Atan2.
            Assert.Equal(180, Math.Abs(Direction(canvas.Calls.Last(call => call.Name == "DrawLine").Arguments)), 1);
        }
        finally
        {
            File.Delete(path);
        }
    }
}

/// <summary>
/// A PID response decoded from the value's bytes, as an adapter's answer would be.
/// </summary>
internal sealed record PIDResponseValue(SAEPID Pid, double Value)
{
    /// <summary>
    /// Multiplies the value by four and takes its two bytes. On a little-endian host, reversing
    /// them puts the high byte first: 1726 × 4 = 6904 = 26 × 256 + 248 gives [26, 248]. The value
    /// times four must fit in an unsigned 16-bit number, which means at most 16383.75.
    /// </summary>
    public WelmeBex.OBD2.Parameters.Responses.PIDResponse Response =>
        Pid.Converter.Convert(BitConverter.GetBytes((ushort)(Value * 4)).Reverse().ToArray(), DateTime.Now, UnitSystem.Metric).PIDResponse;
}

/// <summary>
/// A canvas that records what is drawn on it.
/// </summary>
public class RecordingCanvas : System.Reflection.DispatchProxy
{
    /// <summary>
    /// One entry for each canvas call, in order, with the member's name; property setters are
    /// recorded under their set_ names, such as set_StrokeColor.
    /// </summary>
    public List<(string Name, object[] Arguments)> Calls { get; } = new();

    /// <summary>
    /// Only the first argument of each DrawString, so the other DrawString overloads show up here
    /// as well.
    /// </summary>
    public IEnumerable<string> Strings => Calls.Where(call => call.Name == "DrawString").Select(call => (string)call.Arguments[0]);

    /// <summary>
    /// DispatchProxy.Create makes a type that implements ICanvas and derives from RecordingCanvas;
    /// the cast through object turns the ICanvas back into the proxy so tests can read its calls.
    /// </summary>
    public static RecordingCanvas Create() => (RecordingCanvas)(object)Create<Microsoft.Maui.Graphics.ICanvas, RecordingCanvas>();

    protected override object Invoke(System.Reflection.MethodInfo targetMethod, object[] args)
    {
        // Every call is recorded first, GetStringSize included, so measuring text also shows up in
        // Calls.
        Calls.Add((targetMethod.Name, args));
        if (targetMethod.Name == "GetStringSize")
        {
            // The third argument is used as the font size when it is a float, otherwise 12. Width
            // is 0.6 of the size per character: "RPM" at 12 measures 3 × 12 × 0.6 = 21.6 by 12,
            // and a null string measures zero wide.
            float size = args.Length > 2 && args[2] is float fontSize ? fontSize : 12;
            return new Microsoft.Maui.Graphics.SizeF(((string)args[0] ?? string.Empty).Length * size * 0.6F, size);
        }

        // Any other method returns the default of its value type, for example false or an empty
        // size, or null for void and reference types, so drawing code that reads results keeps
        // running.
        return targetMethod.ReturnType.IsValueType && targetMethod.ReturnType != typeof(void) ? Activator.CreateInstance(targetMethod.ReturnType) : null;
    }
}

/// <summary>
/// Passes metric units, a fresh log, fixed preferences, a null fifth dependency and the given
/// responder. Gauges on this page therefore show metric values.
/// </summary>
internal sealed class TestDashboardPage(string path, IPushButtonGaugeResponder responder = null) : SingleDashboardPage(path, new MetricUnits(), new TestLog(), new TestDashboardPreferences(), null, responder)
{
    /// <summary>
    /// With no map provider, a page still loads and draws without the app's map services; the map
    /// tests swap in the app's services through WithAppMaps.
    /// </summary>
    public override IMapProvider MapProvider => null;

    public override IMapProvider PlaceholderMapProvider => null;

    /// <summary>
    /// Returns no layout, so the page loads its items without placing them on a screen.
    /// </summary>
    protected override IDashboardPageLayout CreateLayout(bool alwaysUsePortraitOrientation = false) => null;

    private sealed class MetricUnits : IUnitSystemProvider
    {
        public UnitSystem UnitSystem => UnitSystem.Metric;
    }
}

/// <summary>
/// Keeps only the message text of every call; WriteException drops its exception, and Error keeps
/// just the exception's message.
/// </summary>
internal sealed class TestLog : IMessageLogService
{
    public List<string> Messages { get; } = new();

    public void WriteMessage(string message) => Messages.Add(message);

    public void WriteException(string message, Exception exception) => Messages.Add(message);

    public void LogMessage(string tag, string message) => Messages.Add(message);

    public void Post(LogLevel level, string tag, string message) => Messages.Add(message);

    public void Write(string message) => Messages.Add(message);

    public void Error(Exception exception, object sender) => Messages.Add(exception.Message);
}

/// <summary>
/// Fixed preferences: no glass effect, full colour, snapping off and the full management screen.
/// The layout dimensions are set to 1000 by 600.
/// </summary>
internal sealed class TestDashboardPreferences : IDashboardPreferences
{
    public int GaugeGlassEffectPercentage => 0;

    public int GaugeGlassEffectRimMaxDimensionPercentage => 0;

    public bool ShowDashboardInBlackAndWhite => false;

    public double HorizontalDimension => 1000;

    public double VerticalDimension => 600;

    public DashboardSnapToGridMode SnapToGrid => DashboardSnapToGridMode.Disabled;

    public bool UseSimpleDashboardManagement => false;

    public bool IsTraveling => false;
}
