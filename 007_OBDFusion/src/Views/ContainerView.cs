namespace OBDFusion.Views;

/// <summary>
/// Container for views and templates that can be shared by all platforms
/// </summary>
public partial class ContainerView : ContentView
{
    /// <summary>
    /// Constructor
    /// </summary>
#pragma warning disable CA1810 // Initialize reference type static fields inline
    static ContainerView()
    {
        // These values are assigned here rather than inline because get-only auto-properties can
        // be set only in the static constructor. The lambda runs each time the template is
        // realized and yields a fresh view, so a list using NameDetailsImageCollectionTemplate
        // gets one NameDetailsImageView per row.
        NameDetailsImageGroupedCollectionTemplate = new DataTemplate(() => new NameDetailsImageGroupedCollectionView());
        NameDetailsImageGroupedRightTextTemplate = new DataTemplate(() => new NameDetailsImageGroupedRightTextCollectionView());
        NameDetailsImageGroupedRightCheckMarkImageTemplate = new DataTemplate(() => new NameDetailsImageGroupedRightTextCheckMarkImageView());
        NameDetailsRightMultipleSelectionTextGroupedCollectionTemplate = new DataTemplate(() => new NameDetailsGroupedRightMultipleSelectionView());
        NameDetailsRightSingleSelectionTextGroupedCollectionTemplate = new DataTemplate(() => new NameDetailsRightSingleSelectionView());
        NameDetailsImageTextEntryGroupGroupedCollectionTemplate = new DataTemplate(() => new NameDetailsRightTextEntryView());
        NameDetailsImageCollectionTemplate = new DataTemplate(() => new NameDetailsImageView());
        NameDetailsImageGroupedLargeImageWithTextCollectionTemplate = new DataTemplate(() => new NameDetailsImageLargeImageWithTextView());
        NameDetailsImageGroupedCollectionrHyperlinkTextTemplate = new DataTemplate(() => new NameDetailsRightTextHyperlinkView());
    }

    /// <summary>
    /// Template names do not always match the views they create, so the static constructor is the
    /// authority; for example, NameDetailsImageTextEntryGroupGroupedCollectionTemplate builds
    /// NameDetailsRightTextEntryView.
    /// </summary>
    public static DataTemplate NameDetailsImageGroupedCollectionTemplate { get; }
    public static DataTemplate NameDetailsImageGroupedRightTextTemplate { get; }
    public static DataTemplate NameDetailsImageGroupedRightCheckMarkImageTemplate { get; }
    public static DataTemplate NameDetailsRightMultipleSelectionTextGroupedCollectionTemplate { get; }
    public static DataTemplate NameDetailsRightSingleSelectionTextGroupedCollectionTemplate { get; }
    public static DataTemplate NameDetailsImageTextEntryGroupGroupedCollectionTemplate { get; }
    public static DataTemplate NameDetailsImageCollectionTemplate { get; }
    public static DataTemplate NameDetailsImageGroupedLargeImageWithTextCollectionTemplate { get; }
    public static DataTemplate NameDetailsImageGroupedCollectionrHyperlinkTextTemplate { get; }
}
#pragma warning restore CA1810 // Initialize reference type static fields inline
