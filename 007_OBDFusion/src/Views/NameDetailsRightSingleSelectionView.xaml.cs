namespace OBDFusion.Views;

/// <summary>
/// A row of a single selection: its name and details, and a check mark on the right while it is the one selected.
/// </summary>
public partial class NameDetailsRightSingleSelectionView : ContentView
{
    public NameDetailsRightSingleSelectionView()
    {
        InitializeComponent();
    }
}
