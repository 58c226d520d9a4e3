namespace WelmeBex.Resources;

/// <summary>
/// The app's texts for trips and their statistics.
/// </summary>
public static partial class AppResources
{
    public static string Trips_NoTrips => "No trips have been recorded for this vehicle.";

    public static string LoadingTrips => "Loading trips...";

    public static string NoTripsMatchFilter => "No trips match the filter.";

    public static string Dialog_EditNote_Prompt => "Edit Note";

    public static string Dialog_NoteLabel => "The trip's note:";

    public static string Trips_Error => "Trips";

    public static string Error_EditingNote => "The note could not be saved.";

    public static string Error_RetrievingTrips => "The trip could not be read.";

    public static string Error_RetrievingTripList => "The trips could not be read.";

    public static string Trips_NoTripsToShare => "There are no trips to share.";

    public static string Trips_ShareTitle => "Share Trips";

    /// <summary>
    /// {0} the number of trips, {1} "trip" or "trips".
    /// </summary>
    public static string Trips_ShareTripsAll_Prompt => "Share the {0} {1} of this vehicle:";

    /// <summary>
    /// {0} "trip" or "trips" for {1} the trips the filter shows, {2} the same for {3} all trips.
    /// </summary>
    public static string Trips_ShareTrips_Prompt => "The filter shows {1} {0} of {3} {2}. Share:";

    public static string TripDescription_TripSingular => "trip";

    public static string TripDescription_TripPlural => "trips";

    public static string General_CancelCommand => "Cancel";

    public static string Trips_ExportError => "The trips could not be exported.";

    public static string NoDataTitle => "No Data";

    /// <summary>
    /// {0} the start, {1} the end.
    /// </summary>
    public static string TimeRangeFormat => "{0} - {1}";

    public static string PresentTimeText => "Present";

    public static string LoadingEllipsis => "Loading...";

    public static string SelectTimeFrame => "Select Time Frame";

    public static string SelectTrip => "Select Trip";
}
