/*
 * Carries the row index to scroll to; FinishLoading sends the last row, or -1 if there are none.
 */
namespace WelmeBex.Mvvm.ViewModels.Dashboards.Management;

public class ScrollRowIntoViewEventArgs : EventArgs
{
    private readonly int rowIndex;

    internal ScrollRowIntoViewEventArgs(int rowIndex)
    {
        this.rowIndex = rowIndex;
    }

    public int RowIndex => rowIndex;
}
