/*
 * Row type for the sqlite-net table chosen by TableKind.Value54. It holds an integer id, a parent
 * id, a position, a text value and a Document reference, and every field is hidden from debugger
 * variable windows.
 */
using static Database.SchemaNames;
namespace Database;

using System.Diagnostics;                                                                                              
using SQLite;                                                                                                          

[TableMap(TableKind.Value54)]
public class DataRecord
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int id;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int parentId;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int position;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string text;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private Document document;

}
