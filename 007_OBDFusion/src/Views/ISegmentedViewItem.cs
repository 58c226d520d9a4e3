namespace OBDFusion.Views;

/// <summary>
/// One segment of a SegmentedView: its key, its title and whether it starts selected.
/// </summary>
public interface ISegmentedViewItem
{
    string CollectionKey { get; }

    string Title { get; }

    bool IsSelected { get; }
}
