/*
 * Holds the diagnostic report's texts as read-only static properties of the partial AppResources
 * class. Each returns a fixed English literal, except the three that read the general strings.
 * Many counts come in three forms: none, one and many. Only the many form carries a {0}
 * placeholder for the number, so a caller picks the text by count before formatting it. Texts with
 * braces need string.Format or the like to fill them; shown as they stand, the braces appear in
 * the text.
 */
namespace WelmeBex.Resources;

/// <summary>
/// The texts of the diagnostic report's rows.
/// </summary>
public static partial class AppResources
{
    public static string IdentificationOptional => "Scan tool identification is optional for this vehicle.";
    public static string IdentificationSupported => "The vehicle identifies itself to scan tools.";
    public static string IdentificationUndetected => "No scan tool identification was detected.";
    public static string ReadInformation => "Information read.";
    /// <summary>
    /// Example: with a count of 3, string.Format(MeasurementsAvailable, 3) gives "3 on-board
    /// measurements are available." A count of 1 takes MeasurementAvailable instead, as its text
    /// has no placeholder.
    /// </summary>
    public static string MeasurementAvailable => "One on-board measurement is available.";
    public static string MeasurementsAvailable => "{0} on-board measurements are available.";
    public static string MeasurementUnavailable => "No on-board measurements are available.";
    public static string LocalVinUnreported => "The vehicle reports no VIN.";
    public static string ObdStandardUnknown => "The OBD standard is unknown.";
    /// <summary>
    /// ObdStandardFor and IsBasedOn are sentence fragments with no full stop, so they read as a
    /// sentence only when joined with other text around them, and the joining must add the spaces.
    /// </summary>
    public static string ObdStandardFor => "The OBD standard for";
    public static string IsBasedOn => "is based on";
    public static string ObdAndEmissions => "OBD and emissions";
    public static string WWH_ObdClassB => "WWH-OBD class B";
    public static string WWH_ObdClassC => "WWH-OBD class C";
    public static string ModeStandardNotSupported => "The vehicle does not report its OBD standard.";
    public static string ReadCancelled => "Reading was cancelled.";
    public static string EngineLampsUndetected => "The engine lamps could not be read.";
    public static string NoStoredTroubleCodes => "No stored trouble codes.";
    public static string OneStoredTroubleCode => "One stored trouble code.";
    public static string MultipleStoredTroubleCodes => "{0} stored trouble codes.";
    public static string NoPendingTroubleCodes => "No pending trouble codes.";
    public static string OnePendingTroubleCode => "One pending trouble code.";
    public static string MultiplePendingTroubleCodes => "{0} pending trouble codes.";
    public static string NoPermanentTroubleCodes => "No permanent trouble codes.";
    public static string OnePermanentTroubleCode => "One permanent trouble code.";
    public static string MultiplePermanentTroubleCodes => "{0} permanent trouble codes.";
    public static string NoTroubleCodes => "No other trouble codes.";
    public static string OneMoreTroubleCode => "One other trouble code.";
    public static string MultipleMoreTroubleCodes => "{0} other trouble codes.";
    public static string NoCalibrationIds => "No calibration IDs reported.";
    public static string OneCalibrationId => "One calibration ID reported.";
    public static string MultipleCalibrationIds => "{0} calibration IDs reported.";
    public static string NoCVNs => "No calibration verification numbers reported.";
    public static string OneCVN => "One calibration verification number reported.";
    public static string MultipleCVNs => "{0} calibration verification numbers reported.";
    public static string StatusUnAvailable => "The status is unavailable.";
    public static string StatusNotRequested => "The status was not requested.";
    public static string NoOxygenSensorTests => "No oxygen sensor tests.";
    public static string OneOxygenSensorTest => "One oxygen sensor test.";
    public static string MultipleOxygenSensorTests => "{0} oxygen sensor tests.";
    public static string NoModulesReported => "No modules reported.";
    public static string OneModuleWithDtcs => "One module reports trouble codes.";
    public static string MultipleModulesWithDtcs => "{0} modules report trouble codes.";
    public static string CaptionUpdateReport => "Update report";
    public static string PromptYesNoUpdateReport => "Replace the stored diagnostic report with this one?";
    public static string CaptionSaveReport => "Save report";
    public static string PromptYesNoSaveReport => "Store this diagnostic report with the vehicle?";
    /// <summary>
    /// These three are read from the general strings on each access, so they follow whatever text
    /// that class returns rather than a literal held here.
    /// </summary>
    public static string PromptSelectReport => General.Strings.SelectDiagnosticReportCaptionText;
    public static string PromptNoStoredReports => General.Strings.NoStoredDiagnosticReportsText;
    public static string TitleDiagnosticReport => General.Strings.DiagnosticReportText;
    /// <summary>
    /// Its one placeholder {0} sits inside the parentheses; for example, "My car" gives "Diagnostic
    /// report (My car)".
    /// </summary>
    public static string SubjectDiagnosticReport => "Diagnostic report ({0})";
    /// <summary>
    /// Unlike the rest, this is a file name rather than a sentence.
    /// </summary>
    public static string ImageDiagnosticReport => "diagnostic_report.png";
}
