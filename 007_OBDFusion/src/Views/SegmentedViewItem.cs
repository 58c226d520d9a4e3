namespace OBDFusion.Views;

/// <summary>
/// A segment given by its key and title.
/// </summary>
public class SegmentedViewItem(string collectionKey, string title, bool isSelected = false) : ISegmentedViewItem
{
    public string CollectionKey => collectionKey;

    public string Title => title;

    public bool IsSelected => isSelected;
}
