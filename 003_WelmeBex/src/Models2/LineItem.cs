/*
 * Row type for the TableKind.Value95 table, holding an id, the id of its list, text, a position
 * and an integer value.
 */
using static Database.SchemaNames;
namespace Models2;

using System.Diagnostics;                                                                                              
using SQLite;                                                                                                          
using App.Core;
using Database;

[TableMap(TableKind.Value95)]
public partial class LineItem
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int id;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int listId;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string text;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int position;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int value;

    /// <summary>
    /// abis fills placeholder 0 and abir fills placeholder 1 of the looked-up format, so their
    /// order in the output follows the format, not this argument order.
    /// </summary>
    public override string ToString() => string.Format(ResourceLookup.alvn(), abis, abir);
}
