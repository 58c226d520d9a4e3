namespace OBDFusion.Views;

/// <summary>
/// A row of a multiple selection: its label, and a switch on the right that selects it.
/// </summary>
public partial class NameDetailsGroupedRightMultipleSelectionView : ContentView
{
    public NameDetailsGroupedRightMultipleSelectionView()
    {
        InitializeComponent();
    }
}
