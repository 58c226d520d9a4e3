namespace WelmeBex.Utilities.OBD2;

/// <summary>
/// The report a finished read gave.
/// </summary>
public class DiagnosticReportCompleteEventArgs(DiagnosticReport? report) : EventArgs
{
    public DiagnosticReport? Report { get; } = report;
}
