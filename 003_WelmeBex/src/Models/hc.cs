/*
 * Lets sqlite-net table and column attributes take a ColumnKind constant and pass their base the
 * name that SchemaNames.ewn returns for it.
 */
namespace Models
{
    internal class TableNameAttribute : SQLite.TableAttribute
    {
        internal TableNameAttribute(SchemaNames.ColumnKind kind) : base(SchemaNames.ewn(kind))
        {
        }
    }
    internal class ColumnNameAttribute : SQLite.ColumnAttribute
    {
        internal ColumnNameAttribute(SchemaNames.ColumnKind kind) : base(SchemaNames.ewn(kind))
        {
        }
    }
}
