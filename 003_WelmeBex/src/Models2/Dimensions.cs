/*
 * Row type for the TableKind.Value105 table, holding an id and two integer values.
 */
using static Database.SchemaNames;
namespace Models2;

using System.Diagnostics;                                                                                              
using SQLite;                                                                                                          
using Database;

[TableMap(TableKind.Value105)]
public class Dimensions
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int id;
    /// <summary>
    /// Plain int, so either value may be zero or negative; nothing here bounds them.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int firstValue;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int secondValue;
}
