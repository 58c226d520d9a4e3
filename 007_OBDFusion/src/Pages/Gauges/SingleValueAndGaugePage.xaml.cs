namespace OBDFusion.Pages.Gauges;

/// <summary>
/// One value shown as text above its gauge.
/// </summary>
public partial class SingleValueAndGaugePage : ContentPage
{
    public SingleValueAndGaugePage()
    {
        InitializeComponent();
    }
}
