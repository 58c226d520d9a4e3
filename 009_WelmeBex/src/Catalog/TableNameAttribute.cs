namespace Catalog
{
    /// <summary>
    /// Lets [TableName] take a Column member. The name is resolved when the attribute is
    /// instantiated through reflection.
    /// </summary>
    internal class TableNameAttribute : SQLite.TableAttribute
    {
        internal TableNameAttribute(ColumnMap.Column column)
            : base(ColumnMap.GetName(column))
        {
        }
    }
}
