/*
 * Holds the log screens' texts as static properties of the partial Strings class in the Resx
 * namespace, plus two small classes of detail labels. Each returns a fixed English literal. Only
 * ExportingPid and DeleteGraphItemMessage carry a {0} placeholder.
 */
namespace WelmeBex.Resources.Resx;

/// <summary>
/// The texts of the log list.
/// </summary>
public static partial class Strings
{
    public static string DataLogging_Files_GetAllLogsButton_Text => "Pull down to list the logs.";

    public static string DataLogging_Files_NoLogsStored_Text => "No logs are stored.";

    public static string DataLogging_Menu_DeleteAllLogFiles => "Delete All Log Files";

    public static string DataLogging_Menu_DeleteAllLogFilesConfirm_Message => "Delete all log files?";

    public static string DataLogging_Menu_StartCsvLogging => "Start CSV Logging";

    public static string DataLogging_Menu_StartDataLogging => "Start Data Logging";

    public static string DataLogging_Menu_StopCsvLogging => "Stop CSV Logging";

    public static string DataLogging_Menu_StopDataLogging => "Stop Data Logging";

    public static string DataLogging_Menu_Title => "Logging";

    /// <summary>
    /// A question that General_Yes and General_No can answer.
    /// </summary>
    public static string DataLogging_Subs_Playback_Dialog_ClearHistory => "Playing the log back clears the values shown. Play it?";

    public static string Dialog_Alert_DeleteConfirm_Message => "Delete this log file?";

    public static string Dialog_Alert_ProgressBar_Caption_Title => "Converting";

    public static string Dialog_Alert_ProgressBar_ConvertingPleaseWait_Message => "Converting the log to a data log, please wait...";

    /// <summary>
    /// Its {0} comes before the ellipsis; for example, "RPM" gives "Exporting RPM...".
    /// </summary>
    public static string Dialog_Alert_ProgressBar_ExportingPid_Message => "Exporting {0}...";

    public static string Dialog_Alert_DataLogFileConverterOptions_Title => "Convert to a Data Log";

    /// <summary>
    /// Ends in a colon, as a label for the name asked for. What happens on an empty name is stated
    /// only in the text, not handled in this class.
    /// </summary>
    public static string Dialog_Alert_DataLogFileConverterOptions_Message => "The data log's name (empty: the CSV log's name):";

    public static string Dialog_Alert_Warning_Title => "Warning";

    public static string General_Cancel_Text => "Cancel";

    public static string General_No => "No";

    public static string General_Yes => "Yes";

    public static string LogFilesViewModel_ChoosePids => "Choose the PIDs to convert";

    public static string LogFilesViewModel_Title => "Logs";

    public static string Logs_Graphing_EditGraphEntityName => "Graph";

    public static string Logs_Graphing_EditGraphDeleteGraphItemTitle => "Delete Graph Item";

    public static string Logs_Graphing_EditGraphDeleteGraphItemMessage => "Delete {0} from the graph?";
}

/// <summary>
/// The names of a log's details.
/// </summary>
public static class LogFileDisplayNameStringResources
{
    /// <summary>
    /// Ends in a colon and a space, so a value can be appended straight after it, as in "VIN: "
    /// plus the number.
    /// </summary>
    public static string VIN => "VIN: ";
}

/// <summary>
/// Its two labels end in a colon and a space, like VIN, so a count or value can be appended
/// straight after them.
/// </summary>
public static class DepreciatedDisplayNamesStringResources
{
    public static string Calculated_Measurements => "Calculated measurements: ";

    public static string PID_Measurements => "PID measurements: ";
}
