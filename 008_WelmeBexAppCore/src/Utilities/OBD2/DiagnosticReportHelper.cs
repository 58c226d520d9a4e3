namespace WelmeBex.Utilities.OBD2;

/// <summary>
/// The templates a diagnostic report is printed from, and the images it shows. {Date} and {Time}
/// are filled when it is printed, {Name} tags from the user's personalisation file, and the
/// {VehicleInfo} line with what was read.
/// </summary>
public static class DiagnosticReportHelper
{
    public const string FormattingDataFileName = "DiagnosticReportFormatting.txt";

    public const string FormattedHtmlContentTemplate =
        "<html>\n<head><title>Diagnostic report</title></head>\n<body>\n" +
        "<img src=\"images/logo.png\" />\n<h1>Diagnostic report</h1>\n<p>{Date} {Time}</p>\n" +
        "<p id=\"OfficeContact\">{OfficeContact}</p>\n<table>\n{VehicleInfo}\n</table>\n" +
        "<p id=\"StatusReady\"></p>\n</body>\n</html>";

    public const string FormattedCssContentTemplate =
        "body { font-family: sans-serif; }\ntd { padding: 2px 8px; }\n/* {Date} */";

    public const string FormattedJavaScriptTemplate = "document.title += ' {Date}';";

    /// <summary>
    /// The report's own images, by file name.
    /// </summary>
    public static readonly Dictionary<string, string> DiagnosticReportImageNames = new()
    {
        ["logo.png"] = "Logo",
    };
}
