using WelmeBex.Core.Graphics;
using Color = WelmeBex.Core.Graphics.Color;
using Path = System.IO.Path;
using WelmeBex.Dashboards.Gauges;
using Xunit;

namespace WelmeBex.Tests;

public class DashboardsTests
{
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
        var path = Path.Combine(Path.GetTempPath(), $"{Guid.NewGuid():N}{GaugeDigitalStyle.FileExtension}");
        try
        {
            var saved = new GaugeDigitalStyle(DigitalGaugeBuiltInStyle.NeonGold) { Warning = WarningAbove(100, Color.Red) };
            saved.Save(path);

            var loaded = new GaugeDigitalStyle { Warning = new GaugeWarningStyle() };
            loaded.Load(path);

            Assert.Equal(2, loaded.Cursors.Count);
            Assert.Equal(Color.FromRgba(220, 200, 30), loaded.Cursors[1].Style.Color);
            var warning = Assert.Single(loaded.Warning.Warnings);
            Assert.True(warning.IsWarning(150));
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
            File.WriteAllText(path, "<GaugeTemplate><Warning><GaugeWarning ThresholdValue=");
            var style = new GaugeDigitalStyle { Warning = WarningAbove(10, Color.White) };

            style.Load(path);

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
        document.LoadXml("<Warnings><GaugeWarning ThresholdValue=\"100\" ThresholdComparison=\"GreaterThan\" Color=\"#FFFF0000\" ThresholdValue2=\"200\" ThresholdComparison2=\"LessThan\" /></Warnings>");
        var style = new GaugeWarningStyle();
        style.FromXml(document.DocumentElement, System.Globalization.CultureInfo.InvariantCulture);

        var warning = Assert.Single(style.Warnings);
        Assert.False(warning.IsWarning(100));
        Assert.True(warning.IsWarning(150));
        Assert.False(warning.IsWarning(200));
        Assert.Equal(100, warning.LowerValue);
        Assert.Equal(200, warning.UpperValue);
    }
}
