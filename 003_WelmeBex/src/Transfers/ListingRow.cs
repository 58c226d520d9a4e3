/*
 * Declares a Persistence2.RowBase row that adds an integer id and a text value.
 */
namespace Transfers
{
    internal class ListingRow : Persistence2.RowBase
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int id;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private string text;
    }
}
