/*
 * Holds the maps and trip recording texts as static properties of the partial AppResources class,
 * each returning a fixed English literal with no placeholders.
 */
namespace WelmeBex.Resources;

/// <summary>
/// The app's texts for the maps screen.
/// </summary>
public static partial class AppResources
{
    public static string MapsMenu_Title => "Map";

    public static string MapsMenu_Open => "Open Log File";

    public static string MapsMenu_MapType => "Map Type";

    public static string MapsMenu_Close => "Close";

    public static string WindowMessage_LoadingLogFile => "Loading log file...";

    public static string Confirmation_Title => "Confirm";

    public static string MapsViewModel_UnloadFile_Message => "Unload the log file from the map?";

    public static string UI_OK => "OK";

    public static string UI_Cancel => "Cancel";

    /// <summary>
    /// Gives the same text as MapsMenu_MapType, but the two are separate properties, so changing
    /// one leaves the other as it is.
    /// </summary>
    public static string TripLogViewModel_TrackColors_Title => "Map Type";

    public static string Title_NotAvailable => "Not Available";

    public static string InvalidLogFile_Message => "The log file holds no data to play.";

    public static string Unable_Title => "Unable to Record";

    public static string Message_NoVehicles => "Add a vehicle before recording a trip.";

    public static string UI_TripInProgress => "Trip in progress";
}
