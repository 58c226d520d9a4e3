/*
 * Lets a property name its SQLite column by ColumnMap.Column value, resolved through GetName
 * whenever the attribute is constructed.
 */
namespace Catalog
{
    internal class ColumnNameAttribute : SQLite.ColumnAttribute
    {
        internal ColumnNameAttribute(ColumnMap.Column column)
            : base(ColumnMap.GetName(column))
        {
        }
    }
}
