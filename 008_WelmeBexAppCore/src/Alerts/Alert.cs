using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Primitives;
using WelmeBex.Utilities;
using System.Globalization;

namespace WelmeBex.AppCore.Alerts;

using System.Xml;

/// <summary>
/// Base class for all alert definitions.
/// </summary>
public abstract class Alert : CommunityToolkit.Mvvm.ComponentModel.ObservableObject
{
    /// <summary>
    /// The active state on flag.
    /// </summary>
    protected bool activeStateOn;

    /// <summary>
    /// The inactive state on flag.
    /// </summary>
    protected bool inactiveStateOn;

    /// <summary>
    /// The enabled flag.
    /// </summary>
    private bool isEnabled;

    /// <summary>
    /// The active action settings.
    /// </summary>
    private AlertActionSettings activeActionSettings;

    /// <summary>
    /// The inactive action settings.
    /// </summary>
    private AlertActionSettings inactiveActionSettings;

    /// <summary>
    /// The active indicator.
    /// </summary>
    private bool isActive;

    /// <summary>
    /// The dialog being displayed for an alert.
    /// </summary>
    private ICloseableMessageDialog activeDialog;

    /// <summary>
    /// Initializes a new instance of the <see cref="Alert"/> class.
    /// </summary>
    protected Alert()
    {
    }

    /// <summary>
    /// Gets the Alert type name.
    /// </summary>
    internal abstract string TypeName
    {
        get;
    }

    /// <summary>
    /// Sets whether or not the Alert is enabled.
    /// </summary>
    public bool IsEnabled
    {
        get => this.isEnabled;
        set => this.isEnabled = value;
    }

    /// <summary>
    /// Sets the active action settings.
    /// </summary>
    public AlertActionSettings ActiveActionSettings
    {
        get => this.activeActionSettings;
        set => this.activeActionSettings = value;
    }

    /// <summary>
    /// Sets the inactive action settings.
    /// </summary>
    public AlertActionSettings InactiveActionSettings
    {
        get => this.inactiveActionSettings;
        set => this.inactiveActionSettings = value;
    }

    /// <summary>
    /// Gets or sets a value indicating whether or not the Alert is active.
    /// </summary>
    public bool IsActive
    {
        get => this.isActive;
        protected internal set => this.isActive = value;
    }

    /// <summary>
    /// Gets the name the alert's messages show.
    /// </summary>
    public abstract string Name { get; }

    /// <summary>
    /// Gets or sets the time of the alert's last change by the user.
    /// </summary>
    public DateTime Modified { get; set; }

    /// <summary>
    /// Gets the configuration that holds the alert.
    /// </summary>
    public AlertConfiguration ParentCollection { get; internal set; }

    /// <summary>
    /// Gets the action settings of the alert's state: its own, else the configuration's defaults.
    /// </summary>
    public AlertActionSettings ActionSettings => this.isActive
        ? this.activeActionSettings ?? this.ParentCollection.ActiveActionSettings
        : this.inactiveActionSettings ?? this.ParentCollection.InactiveActionSettings;

    /// <summary>
    /// Gets the message format shown when the alert activates; {Value} stands for the value.
    /// </summary>
    public string AlertActivatedFormat => this.GetActiveAlertMessage("{Value}");

    /// <summary>
    /// Gets the message format shown when the alert deactivates.
    /// </summary>
    public string AlertDeactivatedFormat => this.GetInactiveAlertMessage();

    /// <summary>
    /// Gets a value indicating whether or not the active state equals on.
    /// </summary>
    internal bool IsActiveStateOn
    {
        // This is true when the active flag and the recorded active-state flag are both set; for
        // example, active with the flag off gives false.
        get => this.isActive && this.activeStateOn;
    }

    /// <summary>
    /// Sets the dialog being displayed for an alert.
    /// </summary>
    public ICloseableMessageDialog ActiveDialog
    {
        set => this.activeDialog = value;
    }

    /// <summary>
    /// Constructs the active alert message.
    /// </summary>
    /// <param name="alertValue">The alert value.</param>
    /// <returns>The active alert message.</returns>
    internal abstract string GetActiveAlertMessage(string alertValue);

    /// <summary>
    /// Constructs the inactive alert message.
    /// </summary>
    /// <returns>The inactive alert message.</returns>
    internal abstract string GetInactiveAlertMessage();

    /// <summary>
    /// Records that the notification for a change of the alert state has completed.
    /// </summary>
    /// <param name="isActiveValue">A value indicating whether or not the Alert is active.</param>
    public void SetNotificationCompleted(bool isActiveValue)
    {
        if (isActiveValue)
        {
            // The flag records whether the alert was inactive before this completion, so a
            // repeated active completion sets it to false.
            this.activeStateOn = !this.isActive;
            this.isActive = true;
            // The dialog reference is cleared on either transition, so a later state change never
            // reuses a dialog that has already closed.
            this.activeDialog = null;
        }
        else
        {
            this.inactiveStateOn = this.isActive;
            this.isActive = false;
            this.activeDialog = null;
        }
    }

    /// <summary>
    /// Resets the state back to the defaults.
    /// </summary>
    internal void Reset()
    {
        // Only the active flag is reset; the state flags and the dialog reference keep their
        // values.
        this.isActive = false;
    }

    /// <summary>
    /// Expresses the Alert as an XML string.
    /// </summary>
    /// <param name="writer">The xml writer to use.</param>
    /// <param name="cultureInfo">The culture information.</param>
    internal void ToXml(XmlTextWriter writer, CultureInfo cultureInfo)
    {
        writer.WriteStartElement(TagNames.Alert);
        writer.WriteAttributeString(
            AttributeNames.TypeName,
            this.TypeName);
        writer.WriteAttributeString(
            AttributeNames.IsEnabled,
            XmlConvert.ToString(this.isEnabled));
        writer.WriteStartElement(TagNames.ActiveActionSettings);
        this.activeActionSettings?.ToXml(writer, cultureInfo);
        writer.WriteEndElement();
        writer.WriteStartElement(TagNames.InactiveActionSettings);
        this.inactiveActionSettings?.ToXml(writer, cultureInfo);
        writer.WriteEndElement();

        // Subclass content goes inside the alert element, after the common attributes and both
        // action-setting elements, before the element closes.
        this.ToXmlCore(writer, cultureInfo);

        writer.WriteEndElement();
    }

    /// <summary>
    /// Expresses the Alert as an XML string.
    /// </summary>
    /// <param name="writer">The xml writer to use.</param>
    /// <param name="cultureInfo">The culture information.</param>
    protected abstract void ToXmlCore(XmlTextWriter writer, CultureInfo cultureInfo);
}
