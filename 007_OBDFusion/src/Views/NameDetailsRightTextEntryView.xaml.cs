namespace OBDFusion.Views;

/// <summary>
/// A row with its name on the left and an entry for its value on the right.
/// </summary>
public partial class NameDetailsRightTextEntryView : ContentView
{
    public NameDetailsRightTextEntryView()
    {
        InitializeComponent();
    }
}
