using WelmeBex.OBD2.Parameters.Responses;
using System.Dynamic;
using System.Xml;

namespace WelmeBex.OBD2.Parameters;

/// <summary>
/// A utility class with information for selecting predefined user PIDs
/// </summary>
public partial class NameManufacturerCategory
{
    #region Fields

    /// <summary>
    /// Name, manufacturer and category are fixed once the instance is built.
    /// </summary>
    private readonly string name;
    private readonly string manufacturer;
    private readonly string category;

    /// <summary>
    /// Write-only from outside; it is kept here for internal lookups.
    /// </summary>
    private string uniqueId;

    #endregion

    #region Properties

    #region Public

    /// <summary>
    /// Gets the PID name
    /// </summary>
    public string Name => this.name;

    /// <summary>
    /// Gets the PID manufacturer
    /// </summary>
    public string Manufacturer => this.manufacturer;

    /// <summary>
    /// Gets the PID category
    /// </summary>
    public string Category => this.category;

    /// <summary>
    /// Set the PID's UniqueId
    /// </summary>
    public string UniqueId { set => this.uniqueId = value; }

    /// <summary>
    /// The PID's name, as it is offered in a list.
    /// </summary>
    public override string ToString() => this.name;

    #endregion
    #endregion
}
