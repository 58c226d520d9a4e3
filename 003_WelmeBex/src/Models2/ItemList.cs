/*
 * Renders an in-memory list of LineItem entries as text; unlike the row classes here, it has no
 * TableMap attribute.
 */
using static Database.SchemaNames;
namespace Models2;

using System.Collections.Generic;                                                                                      
using System.Diagnostics;                                                                                              
using System.Text;

public partial class ItemList : EntityBase
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int id;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private List<LineItem> items;

    /// <summary>
    /// Joins the items' text with a line break between neighbours and none after the last; items
    /// rendering as a and b give a, newline, b, and an empty list gives an empty string.
    /// </summary>
    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        foreach (LineItem line in abil)
        {
            // Tests the builder's length rather than the item's position, so leading items that
            // render as empty text add no break before the next one.
            if (builder.Length > 0)
            {
                builder.AppendLine();
            }

            builder.Append(line);
        }

        return builder.ToString();
    }
}
