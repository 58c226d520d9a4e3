/*
 * Maps one module table row. The addresses, protocol and metadata id are stored columns. Name,
 * Description and VehicleModules are [Ignore] fields that GetModules fills afterwards.
 */
namespace WelmeBex.Enhanced.Nissan.Tables;

using SQLite;

public class Module {
    #region Serialized Table Properties

    [PrimaryKey(), AutoIncrement(), Preserve(Conditional = true)]
    public int Id { get; set; }

    [Preserve(Conditional = true)]
    public ushort ToolToEcuAddress { get; set; }

    [Preserve(Conditional = true)]
    public ushort EcuToToolAddress { get; set; }

    [Preserve(Conditional = true)]
    public NissanHardwareProtocol HardwareProtocol { get; set; }

    /// <summary>
    /// Id of the ModuleMetaData row supplying Name and Description; with no such row both stay
    /// null.
    /// </summary>
    [Preserve(Conditional = true)]
    public int ModuleMetaDataId { get; set; }

    #endregion

    #region Pseudo Properties for Library Consumers

    [Ignore()]
    public string? Name { get; set; }

    [Ignore()]
    public string? Description { get; set; }

    // Not needed outside the library

    [Ignore()]
    internal VehicleModule[]? VehicleModules { get; set; }

    #endregion
}
