using WelmeBex.Dashboards;
using WelmeBex.Dashboards.Enums;
using WelmeBex.Dashboards.Gauges;

namespace WelmeBex.Resources.Dashboards
{
    /// <summary>
    /// The groups of templates.
    /// </summary>
    public enum TemplateGroup
    {
        Gauge,
    }

    /// <summary>
    /// A built-in template: the style it gives, the configuration it styles and how it is had. Its
    /// name tells the kind of gauge, so names are unique across the group.
    /// </summary>
    public class DashboardTemplate
    {
        /// <summary>
        /// The kinds of gauge, each with the configuration it has.
        /// </summary>
        private static readonly (DashboardItemType Type, ConfigurationType Configuration)[] GaugeTypes =
        [
            (DashboardItemType.RadialGauge, ConfigurationType.RadialGaugeConfiguration),
            (DashboardItemType.DigitalGauge, ConfigurationType.DigitalGaugeConfiguration),
            (DashboardItemType.ArcGauge, ConfigurationType.ArcGaugeConfiguration),
            (DashboardItemType.CompassGauge, ConfigurationType.CompassGaugeConfiguration),
            (DashboardItemType.GraphGauge, ConfigurationType.GraphGaugeConfiguration),
            (DashboardItemType.PushButton, ConfigurationType.PushButtonGaugeConfiguration),
            (DashboardItemType.MapGauge, ConfigurationType.MapGaugeConfiguration),
            (DashboardItemType.Clock, ConfigurationType.ClockGaugeConfiguration),
        ];

        public string Name { get; init; }

        public ConfigurationType GeneratesType { get; init; }

        public ProductType ProductType { get; init; }

        public GaugeTemplate Template { get; init; }

        /// <summary>
        /// The name of a kind of gauge's template in the group.
        /// </summary>
        public static string NameOf(DashboardItemType type, GaugeTemplate template) => $"{type} {template.Name}";

        /// <summary>
        /// The group's templates: the built-in styles of each kind of gauge, all free.
        /// </summary>
        public static IList<DashboardTemplate> TemplateGroupFor(TemplateGroup group) =>
            GaugeTypes.SelectMany(gauge => BuiltInStyles(gauge.Type).Select(template => new DashboardTemplate
            {
                Name = NameOf(gauge.Type, template),
                GeneratesType = gauge.Configuration,
                ProductType = ProductType.Freebie,
                Template = template,
            })).ToList();

        /// <summary>
        /// The built-in styles of a kind of display, by name.
        /// </summary>
        public static List<GaugeTemplate> BuiltInStyles(DashboardItemType type) => type switch
        {
            DashboardItemType.RadialGauge => Templates<RadialGaugeBuiltInStyle>(style => new GaugeRadialStyle(style)),
            DashboardItemType.DigitalGauge => Templates<DigitalGaugeBuiltInStyle>(style => new GaugeDigitalStyle(style)),
            DashboardItemType.ArcGauge => Templates<ArcGaugeBuiltInStyle>(style => new GaugeArcStyle(style)),
            DashboardItemType.CompassGauge => Templates<CompassGaugeBuiltInStyle>(style => new GaugeCompassStyle(style)),
            DashboardItemType.GraphGauge => Templates<GraphGaugeBuiltInStyle>(style => new GaugeGraphStyle(style)),
            DashboardItemType.PushButton => Templates<PushButtonGaugeBuiltInStyle>(style => new GaugePushButtonStyle(style)),
            DashboardItemType.MapGauge => Templates<MapGaugeBuiltInStyle>(style => new GaugeMapStyle(style)),
            DashboardItemType.Clock => Templates<ClockGaugeBuiltInStyle>(style => new GaugeClockStyle(style)),
            _ => throw new NotSupportedException($"Unknown gauge type: {type}")
        };

        private static List<GaugeTemplate> Templates<TStyle>(Func<TStyle, GaugeStyle> create) where TStyle : struct, Enum =>
            Enum.GetValues<TStyle>().Select(style => new GaugeTemplate { Name = style.ToString(), Style = create(style) }).ToList();
    }

    /// <summary>
    /// Texts of the dashboard designers.
    /// </summary>
    public static class Strings
    {
        public static string DigitalGaugePremium => "This digital gauge is a premium gauge: unlock the premium gauges to style it from a template.";

        public static string CompassGaugePremium => "This compass is a premium gauge: unlock the premium gauges to style it from a template.";
    }
}
