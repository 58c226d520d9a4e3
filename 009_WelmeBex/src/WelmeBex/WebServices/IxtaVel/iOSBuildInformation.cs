/*
 * Holds device id, model, system version and system name through write-only properties, and writes
 * them as four sibling XML elements.
 */
using System.Xml;
using WelmeBex.Resources;

namespace WelmeBex.WebServices.IxtaVel;

public class iOSBuildInformation
{
    private static class XmlNodes
    {
        internal static readonly string DeviceId = XmlNodeAccessor.EncapsulateInResources("DeviceId");
        internal static readonly string Model = XmlNodeAccessor.EncapsulateInResources("Model");
        internal static readonly string SystemVersion = XmlNodeAccessor.EncapsulateInResources("SystemVersion");
        internal static readonly string SystemName = XmlNodeAccessor.EncapsulateInResources("SystemName");
    }

    private string deviceId;
    private string model;
    private string systemVersion;
    private string systemName;

    public string DeviceId
    {
        set => deviceId = value;
    }

    public string Model
    {
        set => model = value;
    }

    public string SystemVersion
    {
        set => systemVersion = value;
    }

    public string SystemName
    {
        set => systemName = value;
    }

    /// <summary>
    /// Writes DeviceId, Model, SystemVersion and SystemName in that order with no wrapping element,
    /// so the caller must open one first; IxtaVeliOSRegistration wraps them in Build. XmlWriter
    /// escapes each value as text.
    /// </summary>
    internal void WriteToXml(XmlWriter writer)
    {
        writer.WriteStartElement(XmlNodes.DeviceId);
        writer.WriteString(deviceId);
        writer.WriteEndElement();

        writer.WriteStartElement(XmlNodes.Model);
        writer.WriteString(model);
        writer.WriteEndElement();

        writer.WriteStartElement(XmlNodes.SystemVersion);
        writer.WriteString(systemVersion);
        writer.WriteEndElement();

        writer.WriteStartElement(XmlNodes.SystemName);
        writer.WriteString(systemName);
        writer.WriteEndElement();
    }
}
