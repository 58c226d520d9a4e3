using WelmeBex.Dashboards;
using WelmeBex.Dashboards.Gauges;

namespace WelmeBex.Utilities.Messages;

/// <summary>
/// What a page asks of the gauges it shows.
/// </summary>
public enum MessageType
{
    UpdateGaugeViewRequest,
    SmoothUpdateRequest,
    GetItemAutoGenRequest,
    SetItemAutoGenRequest,
    SetGaugeSnapshotsRequest,
}

/// <summary>
/// Where the values of an update come from: AutoGen, the values a preview makes up.
/// </summary>
public enum UpdateGaugeSource
{
    AutoGen,
}

/// <summary>
/// A request to gauges: for one gauge view, or for the template gauges of a preview and their
/// views.
/// </summary>
public class GaugeMessage
{
    public GaugeMessage(MessageType type, IGaugeView gaugeView)
    {
        Type = type;
        GaugeViews = [gaugeView];
    }

    public GaugeMessage(MessageType type, UpdateGaugeSource source, IEnumerable<DashboardItem> templateGauges, IEnumerable<IGaugeView> gaugeViews)
    {
        Type = type;
        Source = source;
        TemplateGauges = [.. templateGauges];
        GaugeViews = [.. gaugeViews];
    }

    public GaugeMessage(MessageType type, IEnumerable<DashboardItem> templateGauges)
    {
        Type = type;
        TemplateGauges = [.. templateGauges];
        GaugeViews = [.. TemplateGauges.Select(gauge => gauge.View)];
    }

    public MessageType Type { get; }

    public UpdateGaugeSource Source { get; }

    public List<DashboardItem> TemplateGauges { get; } = [];

    public List<IGaugeView> GaugeViews { get; }
}

/// <summary>
/// Hands a page's requests to its gauges: the gauge views a message names are drawn afresh.
/// </summary>
public static class MessageSenderEngine
{
    public static void SendGauge(object sender, GaugeMessage message)
    {
        foreach (var view in message.GaugeViews.OfType<Microsoft.Maui.Controls.GraphicsView>())
        {
            view.Invalidate();
        }
    }
}
