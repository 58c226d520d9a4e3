/*
 * Maps a link row saying a vehicle row has a module, with the document, protocol and
 * identification bytes for that pairing; GetModules groups these per module.
 */
namespace WelmeBex.Enhanced.Nissan.Tables;

using SQLite;

public class VehicleModule {
    #region Serialized Properties

    [PrimaryKey(), AutoIncrement(), Preserve(Conditional = true)]
    public int Id { get; set; }

    [Preserve(Conditional = true)]
    public int VehicleId { get; set; }

    [Preserve(Conditional = true)]
    public int ModuleId { get; set; }

    [Preserve(Conditional = true)]
    public int DocumentId { get; set; }

    [Preserve(Conditional = true)]
    public NissanApplicationProtocol ApplicationProtocol { get; set; }

    [Preserve(Conditional = true)]
    public byte[]? DiagnosticIdentificationCodes { get; set; }

    #endregion
}
