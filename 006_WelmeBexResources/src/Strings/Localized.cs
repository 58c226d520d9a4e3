/*
 * Fixed English texts for a log's detail page: its headers, the deletion prompts and results,
 * sharing, and its route map. Each is a static property that returns a literal, and several are
 * format strings with one {0} placeholder.
 */
namespace WelmeBex.Resources.Strings;

/// <summary>
/// The texts of a log's details.
/// </summary>
public static class Localized
{
    public static string Cancel => "Cancel";

    public static string LogFileDetails_SessionDurationHeader => "Duration";

    public static string LogFileDetails_StartTimeHeader => "Start Time";

    /// <summary>
    /// Holds one {0} placeholder, as do the three deletion texts below. Format each with exactly
    /// one argument, because a text used unformatted shows the braces as typed.
    /// </summary>
    public static string LogFileDetails_TitleFileName__ => "Log {0}";

    public static string LogFileDetails_TravelDistanceHeader => "Distance";

    public static string LogFilesDetails_DeleteFileCannotBeDeleted => "{0} could not be deleted.";

    public static string LogFilesDetails_DeleteFileConfirm => "Delete";

    public static string LogFilesDetails_DeleteFileDeleted => "{0} was deleted.";

    public static string LogFilesDetails_DeleteFilePromptf => "Delete {0}?";

    public static string LogFilesDetails_DeletionFileNotFound => "File Not Found";

    public static string LogFilesDetails_OpenData => "Share Log";

    public static string LogFilesDetails_ShareLogMessage => "The log is a CSV file in the log folder; share it from the log list.";

    public static string PolylineMap_ErrorNoLocationData => "The log holds no location data.";

    public static string PolylineMap_ErrorNoMapRendererProvided => "No map to draw the route on.";
}
