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
}
