/*
 * Shows a trip's route as a polyline on a map. Each bindable property's change callback forwards
 * to a write-only setter: DisplayMap stores the flag and toggles the map's visibility, and Trip
 * redraws the route only while that flag is true. Order matters: a trip set while DisplayMap is
 * false is dropped, and turning the map on later does not redraw it.
 */
namespace OBDFusion.Pages.Trips;

using System.Diagnostics.CodeAnalysis;
using Microsoft.Maui.Controls.Maps;
using WelmeBex.Utilities.TripManagement;
using WelmeBex.Utilities.TripManagement.Comparers;

#pragma warning disable XLS0006

/// <summary>
/// Lets user view a trip's route on a map.
/// </summary>
[XamlCompilation(XamlCompilationOptions.Compile)] //// Prevent reflection
public partial class TripMapView : ContentView
{
    /// <summary>
    /// Cached DisplayMap value, read by the Trip setter because neither property has a getter.
    /// </summary>
    private bool displayMap;

    /// <summary>
    /// Initializes a new instance of the <see cref="TripMapView" /> class.
    /// </summary>
    public TripMapView()
    {
        this.InitializeComponent();
    }

    /// <summary>
    /// Defaults to false, so the Trip setter ignores trips until true is bound here.
    /// </summary>
    public static readonly BindableProperty DisplayMapProperty =
        BindableProperty.Create(nameof(DisplayMap), typeof(bool), typeof(TripMapView), false, propertyChanged: OnDisplayMapPropertyChanged);

    public static readonly BindableProperty TripProperty =
        BindableProperty.Create(nameof(Trip), typeof(Trip), typeof(TripMapView), propertyChanged: (bindable, _, newValue) => ((TripMapView)bindable).Trip = (Trip)newValue);

    /// <summary>
    /// Sets the trip whose route is shown.
    /// </summary>
    public Trip Trip
    {
        set
        {
            if (this.displayMap)
            {
                var route = new Polyline();

                // A null trip or one with no route points leaves whatever route is already on the
                // map.
                if ((value != null) && (value.TripRoutePoints != null))
                {
                    // Points are sorted with the trip point comparer first, so the line follows
                    // that order and not the order in which the points are stored.
                    foreach (var routePoint in value.TripRoutePoints.OrderBy(x => x, TripRoutePointComparer.Instance))
                    {
                        route.Geopath.Add(new Location(routePoint.Latitude, routePoint.Longitude));
                    }

                    // Each set replaces the polyline; routes from earlier trips are removed.
                    this.mapContentView.MapElements.Clear();
                    this.mapContentView.MapElements.Add(route);
                }
            }
        }
    }

    /// <summary>
    /// Display map property.
    /// </summary>
    public bool DisplayMap
    {
        set
        {
            this.displayMap = value;

            // Hiding only changes visibility; the last route stays in MapElements and shows again
            // when the map is made visible.
            this.mapContentView.IsVisible = value;
        }
    }

    [SuppressMessage("Major Bug", "S3168:\"async\" methods should not return \"void\"", Justification = "Void Event Handler")]
    private static void OnDisplayMapPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
    {
        ((TripMapView)bindable).DisplayMap = (bool)newvalue;
    }

    [SuppressMessage("Major Bug", "S3168:\"async\" methods should not return \"void\"", Justification = "Void Event Handler")]
    private void ConfigureButton_OnClicked(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Logs the exception through its extension method and also writes the exception, a newline and
    /// its stack trace to the console as JSON.
    /// </summary>
    private static void LogError(Exception ex)
    {
        ex.Log();

        new
        {
            ex,
            n = Environment.NewLine,
            st = ex.StackTrace
        }.ToJson().ToConsole();
    }
}
