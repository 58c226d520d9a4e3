namespace OBDFusion.Views;

/// <summary>
/// A row with its name on the left and its value on the right.
/// </summary>
public partial class NameDetailsImageGroupedRightTextCollectionView : ContentView
{
    public NameDetailsImageGroupedRightTextCollectionView()
    {
        InitializeComponent();
    }
}
