/*
 * Row type for the TableKind.Value97 table with just an id and a name.
 */
using static Database.SchemaNames;
namespace Models2;

using SQLite;                                                                                                          
using Database;
using System.Diagnostics;     

[TableMap(TableKind.Value97)]
public class Tag
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int id;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string name;
}
