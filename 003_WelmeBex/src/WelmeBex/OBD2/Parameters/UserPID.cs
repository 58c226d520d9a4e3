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

    #endregion

    #region Properties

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

    /// <summary>
    /// Applies new settings.
    /// </summary>
    /// <param name="pid">The PID.</param>
    public abstract void Apply(UserPID pid);

    /// <summary>
    /// Fills this instance from saved XML; the culture parses numbers consistently.
    /// </summary>
    protected abstract void FromXmlCompleteInstance(XmlNode node, System.Globalization.CultureInfo culture);

    /// <summary>
    /// Writes every setting so that FromXmlCompleteInstance can restore them.
    /// </summary>
    public abstract void ToXmlComplete(XmlWriter writer, System.Globalization.CultureInfo culture);
    #endregion
}
#endregion
