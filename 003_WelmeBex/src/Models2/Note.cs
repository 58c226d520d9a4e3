/*
 * Row type for the TableKind.Value92 table, derived from EntityBase, with an id and two text
 * fields.
 */
using static Database.SchemaNames;
namespace Models2;

using System.Diagnostics;                                                                                              
using SQLite;                                                                                                          
using App.Core;
using Database;

[TableMap(TableKind.Value92)]
public partial class Note : EntityBase
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int id;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string firstText;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string secondText;

    /// <summary>
    /// Concatenates the alvo text, abhx, the alvp text and abhy in that order; a null operand adds
    /// nothing, so the result is never null.
    /// </summary>
    public override string ToString() => ResourceLookup.alvo() + abhx + ResourceLookup.alvp() + abhy;
}
