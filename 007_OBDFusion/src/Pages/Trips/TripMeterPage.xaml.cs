namespace OBDFusion.Pages.Trips;

using OBDFusion.Pages.Common;

/// <summary>
/// TripMeter page.
/// </summary>
[XamlCompilation(XamlCompilationOptions.Compile)] // to prevent reflection
public partial class TripMeterPage : LifecycleContentPage
{
}
