namespace WelmeBex.Enhanced.Common.Tables;

/// <summary>
/// Provide common signatures to be used by the Settings properties manager.
/// </summary>
internal interface INameWithDescription
{
    /// <summary>
    /// Shared shape that the Settings properties manager reads regardless of table type.
    /// </summary>
    string Name { get; set; }
    string Description { get; set; }
}
