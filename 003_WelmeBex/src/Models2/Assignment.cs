/*
 * Row type for the TableKind.Value100 table, derived from Entity. It holds a name, a one-byte
 * mode, a 16-bit code, several integer reference ids, an order, a GroupKind and a target of type
 * EntityBase; ToString shows two of its values through a looked-up format.
 */
using static Database.SchemaNames;
namespace Models2;

using System.Diagnostics;                                                                                              
using SQLite;                                                                                                          
using App.Core;
using Database;
using Persistence2;                                                                                                               

[TableMap(TableKind.Value100)]
public partial class Assignment : Entity
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int id;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string name;
    /// <summary>
    /// Byte, so 0 through 255.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private byte mode;
    /// <summary>
    /// ushort, so 0 through 65535, with no negative values.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private ushort code;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int number;
    /// <summary>
    /// Plain integer reference, one of five in this class; nothing in this class checks it against
    /// other rows.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int firstRefId;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int secondRefId;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int thirdRefId;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int order;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private GroupKind group;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int fourthRefId;
    /// <summary>
    /// Declared as EntityBase, so it can hold a Note, an ItemList, a Measurement or null.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private EntityBase target;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int fifthRefId;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int count;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string text;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string note;

    /// <summary>
    /// abjp fills placeholder 0 and abje fills placeholder 1 of the format from alvj.
    /// </summary>
    public override string ToString() => string.Format(ResourceLookup.alvj(), abjp, abje);
}
