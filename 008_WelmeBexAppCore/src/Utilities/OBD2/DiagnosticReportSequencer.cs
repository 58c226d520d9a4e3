namespace WelmeBex.Utilities.OBD2;

/// <summary>
/// Reads a diagnostic report from the vehicle step by step; the app holds one, shared by the
/// report's screen and the user's actions.
/// </summary>
public class DiagnosticReportSequencer
{
}
