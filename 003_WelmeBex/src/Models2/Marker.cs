/*
 * Row type for the TableKind.Value104 table with an id and a name, the same shape as Tag but
 * mapped to a different table.
 */
using static Database.SchemaNames;
namespace Models2;

using System.Diagnostics;                                                                                              
using SQLite;                                                                                                          
using Database;

[TableMap(TableKind.Value104)]
public class Marker
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int id;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string name;
}
