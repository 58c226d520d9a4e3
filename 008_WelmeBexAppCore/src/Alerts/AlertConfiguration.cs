using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Utilities;
using System.Globalization;

namespace WelmeBex.AppCore.Alerts;

using WelmeBex.OBD2;
using WelmeBex.OBD2.Parameters;
using System.Text;
using System.Xml;

/// <summary>
/// Defines the configuration for alerts that the user wishes to monitor.
/// </summary>
public class AlertConfiguration
{
    /// <summary>
    /// The file version.
    /// </summary>
    private static readonly string FileVersion;

    /// <summary>
    /// The list of PID based alerts.
    /// </summary>
    private readonly List<PIDAlert> pidAlerts;

    /// <summary>
    /// The syncronization root used for locking the configuration.
    /// </summary>
    private readonly Lock syncRoot;

    /// <summary>
    /// The action settings to default to.
    /// </summary>
    private readonly AlertActionSettings defaultActiveActionSettings;

    /// <summary>
    /// The action settings to default to.
    /// </summary>
    private readonly AlertActionSettings defaultInactiveActionSettings;

    /// <summary>
    /// Initializes a new instance of the <see cref="AlertConfiguration"/> class.
    /// </summary>
    public AlertConfiguration()
    {
        this.pidAlerts = [];
        // The lock guards Save, Add and Remove; the read properties and ResetAllAlerts do not take
        // it.
        this.syncRoot = new Lock();
        this.defaultActiveActionSettings = new AlertActionSettings();
        this.defaultInactiveActionSettings = new AlertActionSettings();
    }

    /// <summary>
    /// Gets the list of alerts.
    /// </summary>
    public IReadOnlyList<Alert> Alerts
    {
        // Both views return the same list object, so a cast back to the list could change it.
        get => this.pidAlerts;
    }

    /// <summary>
    /// Gets the list of pid alerts.
    /// </summary>
    public IReadOnlyList<PIDAlert> PIDAlerts
    {
        get => this.pidAlerts;
    }

    /// <summary>
    /// Gets the default action settings for active.
    /// </summary>
    public AlertActionSettings ActiveActionSettings
    {
        get => this.defaultActiveActionSettings;
    }

    /// <summary>
    /// Gets the default action settings for inactive.
    /// </summary>
    public AlertActionSettings InactiveActionSettings
    {
        get => this.defaultInactiveActionSettings;
    }

    /// <summary>
    /// Gets a value indicating whether or not any alerts are configured.
    /// </summary>
    public bool HasAlerts
    {
        get => this.pidAlerts.Count > 0;
    }

    /// <summary>
    /// Gets a value indicating the number of alerts.
    /// </summary>
    public int NumberOfAlerts
    {
        get => this.pidAlerts.Count;
    }

    /// <summary>
    /// Gets the list of required PIDs.
    /// </summary>
    public PID[] RequiredPIDs
    {
        // Only enabled alerts contribute, and a PID shared by two alerts appears twice.
        get => [.. this.pidAlerts.Where(alert => alert.IsEnabled).Select(alert => alert.LoggableItem.PID)];
    }

    /// <summary>
    /// Saves the configuration to an XML instance.
    /// </summary>
    /// <param name="filePath">The file path.</param>
    internal void Save(string filePath)
    {
        lock (this.syncRoot)
        {
            // UTF-8 encoding is used, so any text in names or attributes is written as is.
            XmlTextWriter writer = new XmlTextWriter(filePath, new UTF8Encoding(false));
            writer.Formatting = Formatting.Indented;
            // A fixed culture keeps number formats in the file the same whatever the device locale
            // is.
            CultureInfo cultureInfo = CultureInfo.InvariantCulture;
            writer.WriteStartElement(TagNames.Alerts);
            writer.WriteAttributeString(
                AttributeNames.FileVersion,
                FileVersion);

            // The default settings are written before the alerts, in active then inactive order.
            writer.WriteStartElement(TagNames.DefaultActiveActionSettings);
            this.defaultActiveActionSettings.ToXml(writer, cultureInfo);
            writer.WriteEndElement();
            writer.WriteStartElement(TagNames.DefaultInactiveActionSettings);
            this.defaultInactiveActionSettings.ToXml(writer, cultureInfo);
            writer.WriteEndElement();

            foreach (var pidAlert in this.pidAlerts)
            {
                pidAlert.ToXml(writer, cultureInfo);
            }

            writer.WriteEndElement();
            writer.Close();
        }
    }

    /// <summary>
    /// Replaces the configuration with the one saved in the file, if there is one.
    /// </summary>
    /// <param name="filePath">The file path.</param>
    /// <returns>Whether the file was read.</returns>
    internal bool Load(string filePath)
    {
        if (!File.Exists(filePath))
        {
            return false;
        }

        var document = new XmlDocument();
        document.Load(filePath);
        XmlElement root = document.DocumentElement!;
        CultureInfo cultureInfo = CultureInfo.InvariantCulture;
        lock (this.syncRoot)
        {
            this.defaultActiveActionSettings.FromXmlInstance(root[TagNames.DefaultActiveActionSettings]!, cultureInfo);
            this.defaultInactiveActionSettings.FromXmlInstance(root[TagNames.DefaultInactiveActionSettings]!, cultureInfo);
            this.pidAlerts.Clear();
            foreach (XmlElement element in root.GetElementsByTagName(TagNames.Alert))
            {
                if (PIDAlert.FromXml(element, cultureInfo) is PIDAlert pidAlert)
                {
                    pidAlert.ParentCollection = this;
                    this.pidAlerts.Add(pidAlert);
                }
            }
        }

        this.ConfigurationChanged?.Invoke(this, EventArgs.Empty);
        return true;
    }

    /// <summary>
    /// Adds an Alert to the configuration.
    /// </summary>
    /// <param name="alert">The Alert to add.</param>
    public void Add(Alert alert)
    {
        lock (this.syncRoot)
        {
            // Only PIDAlert instances are stored; any other Alert subtype is ignored and raises no
            // event.
            switch (alert)
            {
                case PIDAlert pidAlert:
                    {
                        pidAlert.ParentCollection = this;
                        this.pidAlerts.Add(pidAlert);
                        // The event is raised while the lock is held, so a handler calling back
                        // into Add, Remove or Save on another thread would block.
                        this.ConfigurationChanged?.Invoke(this, EventArgs.Empty);
                    }

                    break;
            }
        }
    }

    /// <summary>
    /// Removes an Alert from the configuration.
    /// </summary>
    /// <param name="alert">The Alert to remove.</param>
    public void Remove(Alert alert)
    {
        lock (this.syncRoot)
        {
            switch (alert)
            {
                case PIDAlert pidAlert:
                    {
                        // The event is raised even when the alert was not in the list and nothing
                        // was removed.
                        this.pidAlerts.Remove(pidAlert);
                        this.ConfigurationChanged?.Invoke(this, EventArgs.Empty);
                    }

                    break;
            }
        }
    }

    /// <summary>
    /// Resets each alert to a default state.
    /// </summary>
    internal void ResetAllAlerts()
    {
        foreach (var pidAlert in this.pidAlerts)
        {
            pidAlert.Reset();
        }
    }

    /// <summary>
    /// Occurs when the configuration has changed.
    /// </summary>
    public event EventHandler? ConfigurationChanged;
}
