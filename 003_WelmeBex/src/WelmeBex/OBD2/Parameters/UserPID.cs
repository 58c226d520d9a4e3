using WelmeBex.OBD2.Messages;
using WelmeBex.Resources;
using System.Xml;
using WelmeBex.OBD2.Parameters.Converters;
using WelmeBex.OBD2.Units;

namespace WelmeBex.OBD2.Parameters;

#region UserPID class

/// <summary>
/// Provides a safe to add/delete interface for UserPIDs.
/// </summary>
public abstract partial class UserPID : PID
{
    #region Fields

    private string description;

    #endregion

    #region Constructors

    private protected UserPID(string name, int number, PIDConverter converter, UpdatePriority priority, UnitedBounds bounds, UniqueId uniqueId)
        : base(name, number, true, converter, priority, UnitCategory.Other, bounds, uniqueId)
    {
    }

    /// <summary>
    /// A user PID whose value is worked out from other PIDs' values, in the units given.
    /// </summary>
    private protected UserPID(string name, string description, int number, UpdatePriority priority, WelmeBex.OBD2.Units.Units units, UniqueId uniqueId)
        : base(name, number, true, priority, UnitCategory.Other, null, uniqueId)
    {
        this.description = description;
        this.Units = units;
    }

    #endregion

    #region Properties

    /// <summary>
    /// The metric and English unit names of a PID worked out from other PIDs.
    /// </summary>
    public WelmeBex.OBD2.Units.Units Units { get; protected set; }

    /// <summary>
    /// Whether the PID is read; user PIDs are unless they say otherwise.
    /// </summary>
    public virtual bool IsActive { get => true; set { } }

    /// <inheritdoc/>
    public override PIDType PIDType => PIDType.AdvancedUser;

    #region Public

    /// <summary>
    /// Gets the description of the PID.
    /// </summary>
    public override string Description { get => this.description; protected set => this.description = value; }

    /// <summary>
    /// Gets the short description.
    /// </summary>
    public override string ShortDescription { get => this.Name; }

    #endregion
    #endregion

    #region Methods

    public virtual void SetName(string name)
    {
        this.Name = name;
    }

    /// <summary>
    /// Applies new settings: those of the other PID, written out and read back in.
    /// </summary>
    /// <param name="pid">The PID.</param>
    public virtual void Apply(UserPID pid)
    {
        var document = new XmlDocument();
        using (XmlWriter writer = document.CreateNavigator().AppendChild())
        {
            writer.WriteStartElement("UserPID");
            pid.ToXmlComplete(writer, global::System.Globalization.CultureInfo.InvariantCulture);
            writer.WriteEndElement();
        }
        this.FromXmlCompleteInstance(document.DocumentElement, global::System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Fills this instance from saved XML; the culture parses numbers consistently.
    /// </summary>
    protected virtual void FromXmlCompleteInstance(XmlNode node, global::System.Globalization.CultureInfo culture) => this.UpdateFromXmlNode(node, culture, this.Number);

    /// <summary>
    /// Writes every setting so that FromXmlCompleteInstance can restore them.
    /// </summary>
    public virtual void ToXmlComplete(XmlWriter writer, global::System.Globalization.CultureInfo culture) => this.ToXml(writer, culture);

    /// <summary>
    /// Reads the settings that ToXml wrote; the number is the one the PID is given.
    /// </summary>
    protected virtual void UpdateFromXmlNode(XmlNode xmlNode, global::System.Globalization.CultureInfo cultureInfo, int number)
    {
    }
    #endregion
}
#endregion
