using WelmeBex.Utilities;
using System.Globalization;

namespace WelmeBex.AppCore.Alerts;

using System.Xml;

/// <summary>
/// Settings for action to perform when an Alert changes state.
/// </summary>
public record class AlertActionSettings
{
    /// <summary>
    /// The AlertActionType settings.
    /// </summary>
    private AlertActionType actionType;

    /// <summary>
    /// The indicator for whether or not the settings have changed.
    /// </summary>
    private bool settingsChanged;

    /// <summary>
    /// Initializes a new instance of the <see cref="AlertActionSettings"/> class.
    /// </summary>
    public AlertActionSettings()
    {
    }

    /// <summary>
    /// Sets the AlertActionType for the instance.
    /// </summary>
    public AlertActionType ActionType
    {
        get => this.actionType;
        // Assigning the whole value replaces every flag and does not mark the settings as changed.
        set => this.actionType = value;
    }

    /// <summary>
    /// Gets the AlertActionType flags that are set.
    /// </summary>
    public AlertActionType Actions => this.actionType;

    /// <summary>
    /// Gets or sets the text spoken when the alert changes state, in the alert message's format.
    /// </summary>
    public string SpokenText { get; set; }

    /// <summary>
    /// Gets a value indicating whether or not any of the AlertActionType values are set.
    /// </summary>
    public bool HasAnyActions => this.actionType != default(AlertActionType);

    /// <summary>
    /// Sets the display notification value for the <see cref="AlertActionType"/> value.
    /// </summary>
    public bool DisplayNotification
    {
        get => this.actionType.HasFlag(AlertActionType.DisplayNotification);
        set => this.UpdateAlertActionType(AlertActionType.DisplayNotification, value);
    }

    /// <summary>
    /// Sets the display or close dialog value for the <see cref="AlertActionType"/> value.
    /// </summary>
    public bool DisplayOrCloseDialog
    {
        get => this.actionType.HasFlag(AlertActionType.DisplayOrCloseDialog);
        set => this.UpdateAlertActionType(AlertActionType.DisplayOrCloseDialog, value);
    }

    /// <summary>
    /// Sets the vibrate value for the <see cref="AlertActionType"/> value.
    /// </summary>
    public bool Vibrate
    {
        get => this.actionType.HasFlag(AlertActionType.Vibrate);
        set => this.UpdateAlertActionType(AlertActionType.Vibrate, value);
    }

    /// <summary>
    /// Sets the speak value for the <see cref="AlertActionType"/> value.
    /// </summary>
    public bool Speak
    {
        get => this.actionType.HasFlag(AlertActionType.Speak);
        set => this.UpdateAlertActionType(AlertActionType.Speak, value);
    }

    /// <summary>
    /// Sets the play sound value for the <see cref="AlertActionType"/> value.
    /// </summary>
    public bool PlaySound
    {
        get => this.actionType.HasFlag(AlertActionType.PlaySound);
        set => this.UpdateAlertActionType(AlertActionType.PlaySound, value);
    }

    /// <summary>
    /// Sets the add trip event value for the <see cref="AlertActionType"/> value.
    /// </summary>
    public bool AddTripEvent
    {
        get => this.actionType.HasFlag(AlertActionType.AddTripEvent);
        set => this.UpdateAlertActionType(AlertActionType.AddTripEvent, value);
    }

    /// <summary>
    /// Gets or sets a value indicating whether or not the alert settings have changed.
    /// </summary>
    public bool SettingsChanged
    {
        get => this.settingsChanged;
        internal set => this.settingsChanged = value;
    }

    /// <summary>
    /// Updates an Alert action type field.
    /// </summary>
    /// <param name="actionType">The alert action type.</param>
    /// <param name="value">The new value for the action type.</param>
    private void UpdateAlertActionType(AlertActionType actionType, bool value)
    {
        AlertActionType oldActionType = this.actionType;

        if (value)
        {
            // The action types are bit flags: setting one keeps the others, and clearing one
            // removes only that bit.
            this.actionType |= actionType;
        }
        else
        {
            this.actionType &= ~actionType;
        }

        // The changed flag is cumulative: it becomes true when a bit actually flips and stays true
        // until code in this assembly clears it.
        this.settingsChanged |= oldActionType != this.actionType;
    }

    /// <summary>
    /// Expresses the settings as an XML instance.
    /// </summary>
    /// <param name="writer">The xml writer to use.</param>
    /// <param name="cultureInfo">The culture information.</param>
    internal void ToXml(XmlTextWriter writer, CultureInfo cultureInfo)
    {
        writer.WriteAttributeString(
            AttributeNames.AlertActionType,
            this.actionType.ToString());
        writer.WriteAttributeString(
            AttributeNames.SpokenText,
            this.SpokenText);
    }

    /// <summary>
    /// Reads the settings from an XML instance.
    /// </summary>
    /// <param name="xmlNode">The xml node to use.</param>
    /// <param name="cultureInfo">The culture information.</param>
    internal void FromXmlInstance(XmlNode xmlNode, CultureInfo cultureInfo)
    {
        // If the attribute is missing or cannot be parsed, TryParse yields the enum default, and
        // that is stored anyway.
        Enum.TryParse(xmlNode.Attributes?[AttributeNames.AlertActionType]?.Value, out AlertActionType actionType);
        this.actionType = actionType;
        this.SpokenText = xmlNode.Attributes?[AttributeNames.SpokenText]?.Value;
    }

    /// <summary>
    /// Reads an alert's own settings; an element without them reads as null (the defaults apply).
    /// </summary>
    internal static AlertActionSettings FromXml(XmlElement element, CultureInfo cultureInfo)
    {
        if (element is null || !element.HasAttribute(AttributeNames.AlertActionType))
        {
            return null;
        }

        var settings = new AlertActionSettings();
        settings.FromXmlInstance(element, cultureInfo);
        return settings;
    }
}
