using Microsoft.Maui.Controls;  

namespace OBDFusion.Views;

/// <summary>
/// Grouped collection view that can handle DTC items with a red X mark
/// </summary>
public partial class NameDetailsImageGroupedCollectionView : ContentView
{
    /// <summary>
    /// Constructor
    /// </summary>
    public NameDetailsImageGroupedCollectionView()
    {
        // All of the row layout comes from the XAML.
        InitializeComponent();
    }

    /// <summary>
    /// The row's command has run: the selection is cleared, so the same row can be tapped again.
    /// </summary>
    private void OnRowSelected(object? sender, SelectionChangedEventArgs e) => ((CollectionView)sender!).SelectedItem = null;
}
