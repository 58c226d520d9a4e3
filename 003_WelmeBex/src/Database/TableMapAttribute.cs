/*
 * Names a sqlite-net table by a TableKind member; the constructor turns that member into the
 * table-name string through SchemaNames.ggu whenever reflection reads the attribute.
 */
namespace Database;

using SQLite;                                                                                                          

internal class TableMapAttribute : TableAttribute
{
    /// <summary>
    /// Always assign names so that obfuscation does not break code in release builds.
    /// </summary>
    internal TableMapAttribute(SchemaNames.TableKind kind) : base(SchemaNames.ggu(kind))
    {
    }
}
