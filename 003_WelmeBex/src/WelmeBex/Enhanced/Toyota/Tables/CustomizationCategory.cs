/*
 * Maps one customization category row, holding a numeric body type and a name as stored columns.
 */
namespace WelmeBex.Enhanced.Toyota.Tables;

using SQLite;

public class CustomizationCategory {
    #region Serialized Table Properties

    [PrimaryKey(), AutoIncrement(), Preserve(Conditional = true)]
    public int Id { get; set; }

    [Preserve(Conditional = true)]
    public int BodyType { get; set; }

    [Preserve(Conditional = true)]
    public string? Name { get; set; }

    #endregion
}
