/*
 * Same pattern as TableMapAttribute, but for sqlite-net column names: the TableKind member becomes
 * the column name through SchemaNames.ggu.
 */
namespace Database;

using SQLite;                                                                                                          

internal class ColumnMapAttribute : ColumnAttribute
{
    /// <summary>
    /// Always assign names so that obfuscation does not break code in release builds.
    /// </summary>
    internal ColumnMapAttribute(SchemaNames.TableKind kind) : base(SchemaNames.ggu(kind))
    {
    }
}
