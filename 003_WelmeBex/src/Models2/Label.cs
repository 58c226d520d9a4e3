/*
 * Row type for the TableKind.Value113 table: an id plus one text value, which ToString returns.
 */
using static Database.SchemaNames;
namespace Models2;

using System.Diagnostics;                                                                                              
using SQLite;                                                                                                          
using Database;

[TableMap(TableKind.Value113)]
public partial class Label
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int id;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string text;

    /// <summary>
    /// Returns abij as it is, with no formatting, so a null abij makes ToString return null.
    /// </summary>
    public override string ToString() => abij;
}
