/*
 * Row type for the TableKind.Value110 table, derived from RecordBase. It carries an id, three
 * further integer ids, a name, a one-byte code, a description, a count and a note.
 */
using static Database.SchemaNames;
namespace Models2;

using System.Diagnostics;                                                                                              
using SQLite;                                                                                                          
using Database;
using Packaging;  

[TableMap(TableKind.Value110)]
public class ItemDetail : RecordBase
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int id;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int firstId;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int secondId;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string name;
    /// <summary>
    /// Stored as a byte, so only 0 through 255 fit.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private byte code;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int thirdId;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string description;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int count;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string note;
}
