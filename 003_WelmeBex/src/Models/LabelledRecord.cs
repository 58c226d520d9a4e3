/*
 * Row type for the table named from Kind50, holding an id and a label.
 */
using System.Diagnostics;

namespace Models
{
    [TableName(SchemaNames.ColumnKind.Kind50)]
    public class LabelledRecord
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int id;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string label;
    }
}
