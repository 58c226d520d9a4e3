using WelmeBex.OBD2.Messages;
using WelmeBex.Resources;
using System.Xml;

namespace WelmeBex.OBD2.Parameters;

#region UserPID class

/// <summary>
/// Provides a safe to add/delete interface for UserPIDs.
/// </summary>
public abstract class UserPID : PID
{
    #region Fields

    /// <summary>
    /// Category grouping chosen by the user.
    /// </summary>
    private string category;
    private string description;

    #endregion

    #region Properties

    #region Public

    /// <summary>
    /// Gets the user-defined category for the PID.
    /// </summary>
    public string Category { get => this.category; protected set => this.category = value; }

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
