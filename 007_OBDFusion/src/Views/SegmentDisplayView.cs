/*
 * Shows one segment's title and, when tapped, asks the nearest SegmentedView above it to select
 * that segment.
 */
namespace OBDFusion.Views;

/// <summary>
/// A segment's title; tapping it selects the segment.
/// </summary>
public class SegmentDisplayView : ContentView
{
    public SegmentDisplayView(ISegmentedViewItem item)
    {
        var title = new Label { Text = item.Title };
        var tap = new TapGestureRecognizer();
        tap.Tapped += (_, _) =>
        {
            Element? parent = Parent;
            // Walks up the parents until it finds a SegmentedView or reaches the top; if none is
            // found, the tap does nothing.
            while (parent is not null and not SegmentedView)
                parent = parent.Parent;
            (parent as SegmentedView)?.Select(item);
        };
        title.GestureRecognizers.Add(tap);
        Content = title;
    }
}
