namespace OBDFusion.Views;

/// <summary>
/// The segment a segmented view's radio button stands for.
/// </summary>
public static class HorizontalScrollableSegmentedView
{
    public static readonly BindableProperty RadioButtonValueProperty =
        BindableProperty.CreateAttached("RadioButtonValue", typeof(ISegmentedViewItem), typeof(HorizontalScrollableSegmentedView), null);
}
