/*
 * Empty abstract base for Note, ItemList and Measurement; Assignment's target field is declared
 * with this type.
 */
namespace Models2;

using SQLite;                                                                                                          

public abstract class EntityBase
{
    protected EntityBase()
    {
    }
}
