/*
 * Row type for the TableKind.Value44 table, with an id, a number and three text fields; ToString
 * renders four values through a format taken from ResourceLookup.
 */
using static Database.SchemaNames;
namespace Database;

using System.Diagnostics;                                                                                              
using SQLite;  
using App.Core;

[TableMap(TableKind.Value44)]
public partial class ItemSummary
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int id;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int number;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string firstText;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string secondText;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string thirdText;

    /// <summary>
    /// Fills placeholders 0 to 3 with abhs, abht, abhu and abhv in that order; a placeholder above
    /// 3 in the looked-up format throws FormatException, and null arguments render as empty.
    /// </summary>
    public override string ToString() => string.Format(ResourceLookup.alum(), abhs, abht, abhu, abhv);
}
