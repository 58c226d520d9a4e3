namespace WelmeBex.Utilities.OBD2;

/// <summary>
/// Shows a diagnostic report while it is read: each item's data and the state of its read.
/// </summary>
public interface IDiagnosticReportView
{
    void SetItemData(DiagnosticItem item, DiagnosticItemState state, object itemData);

    void SetItemState(DiagnosticItem item, DiagnosticItemState itemState);
}
