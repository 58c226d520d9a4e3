namespace OBDFusion.Views;

/// <summary>
/// A row with its name on the left and its value, a link, on the right.
/// </summary>
public partial class NameDetailsRightTextHyperlinkView : ContentView
{
    public NameDetailsRightTextHyperlinkView()
    {
        InitializeComponent();
    }
}
