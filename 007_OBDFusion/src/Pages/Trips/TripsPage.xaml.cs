namespace OBDFusion.Pages.Trips;

using OBDFusion.Pages.Common;

/// <summary>
/// Trips page view.
/// </summary>
[XamlCompilation(XamlCompilationOptions.Compile)] //// Prevent reflection
public class TripsPage : StyledTabbedPage
{
    /// <summary>
    /// Initializes a new instance of the <see cref="TripsPage" /> class.
    /// </summary>
    /// <param name="tripCollectionPage">Trip collection page.</param>
    /// <param name="tripStatisticsPage">Trip statistics collection page.</param>
    /// <param name="tripMeterPage">Trip meter page.</param>
    public TripsPage(TripCollectionPage tripCollectionPage, TripStatisticsPage tripStatisticsPage, TripMeterPage tripMeterPage)
    {
        this.IconImageSource = "clock.svg";
        this.Title = tripCollectionPage.Title;

        // Tabs appear in insertion order, so statistics is the first tab, then the list, then the
        // meter.
        this.Children.Add(tripStatisticsPage);
        this.Children.Add(tripCollectionPage);
        this.Children.Add(tripMeterPage);
    }
}
