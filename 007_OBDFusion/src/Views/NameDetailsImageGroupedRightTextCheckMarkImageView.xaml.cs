namespace OBDFusion.Views;

/// <summary>
/// A row with its name and details, and a check mark on the right while it is selected.
/// </summary>
public partial class NameDetailsImageGroupedRightTextCheckMarkImageView : ContentView
{
    public NameDetailsImageGroupedRightTextCheckMarkImageView()
    {
        InitializeComponent();
    }
}
