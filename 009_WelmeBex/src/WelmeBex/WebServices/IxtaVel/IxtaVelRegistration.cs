/*
 * Describes a device to register and writes it as XML elements. IxtaVelRegistration holds the
 * identity and authentication strings that every platform shares, leaves the platform name and
 * element name to subclasses, and writes its seven fields in a fixed order. A subclass such as
 * IxtaVelAndroidRegistration overrides WriteToXml, calls the base first, and then appends its own
 * elements. AndroidBuildInformation writes those Android elements through its own WriteToXml,
 * which the Android subclass calls inside a Build element. Both methods write only child elements,
 * so the caller must open and close the element that encloses them.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml;

namespace WelmeBex.WebServices.IxtaVel
{
    public abstract class IxtaVelRegistration
    {
        private static class XmlNodes
        {
            internal static readonly string Authentication      = "Authentication";
            internal static readonly string DeviceName          = "DeviceName";
            internal static readonly string Vendor              = "Vendor";
            internal static readonly string FirmwareId          = "FirmwareId";
            internal static readonly string HardwareId          = "HardwareId";
            internal static readonly string SerialNumber        = "SerialNumber";
            internal static readonly string DeviceSummary       = "DeviceSummary";
        }

        private string          m_authentication;
        private string          m_name;
        private string          m_vendor;
        private string          m_firmwareId;
        private string          m_hardwareId;
        private string          m_serialNumber;
        private string          m_deviceSummary;

        /// <summary>
        /// Each subclass returns its platform name here; the Android subclass returns Android.
        /// </summary>
        public abstract string PlatformName { get; }
        /// <summary>
        /// The element name of the concrete registration, supplied by the subclass, as
        /// IxtaVelAndroidRegistration does from its own XmlNodes entry.
        /// </summary>
        protected abstract string ClassName { get; }

        public string Authentication { get; set; }
        public string DeviceName { get; set; }
        public string Vendor { get; set; }
        public string FirmwareId { get; set; }
        public string HardwareId { get; set; }
        public string SerialNumber { get; set; }
        public string DeviceSummary { get; set; }

        /// <summary>
        /// Writes the fields common to every platform; subclasses add their own elements after
        /// them, such as the Android build details.
        /// </summary>
        protected virtual void WriteToXml( XmlWriter writer )
        {
            // The order of these calls is the element order in the output. A null property still
            // produces an empty element and is not skipped.
            writer.WriteElementString( XmlNodes.Authentication, Authentication );
            writer.WriteElementString( XmlNodes.DeviceName, DeviceName );
            writer.WriteElementString( XmlNodes.Vendor, Vendor );
            writer.WriteElementString( XmlNodes.FirmwareId, FirmwareId );
            writer.WriteElementString( XmlNodes.HardwareId, HardwareId );
            writer.WriteElementString( XmlNodes.SerialNumber, SerialNumber );
            writer.WriteElementString( XmlNodes.DeviceSummary, DeviceSummary );
        }
    }

    /// <summary>
    /// The Android build values written inside the Build element of an Android registration.
    /// AndroidId, Brand, Manufacturer and Model have setters, while Device, BuildId, Hardware, Host
    /// and Product have only getters.
    /// </summary>
    public class AndroidBuildInformation
    {
        private static class XmlNodes
        {
            internal static readonly string AndroidId           = "AndroidId";
            internal static readonly string Brand               = "Brand";
            internal static readonly string Device              = "Device";
            internal static readonly string BuildId             = "BuildId";
            internal static readonly string Hardware            = "Hardware";
            internal static readonly string Host                = "Host";
            internal static readonly string Manufacturer        = "Manufacturer";
            internal static readonly string Model               = "Model";
            internal static readonly string Product             = "Product";
        }

        private string          m_androidId;
        private string          m_brand;
        private string          m_device;
        private string          m_buildId;
        private string          m_hardware;
        private string          m_host;
        private string          m_manufacturer;
        private string          m_model;
        private string          m_product;

        public string AndroidId { get; set; }
        public string Brand { get; set; }
        public string Device { get; }
        public string BuildId { get; }
        public string Hardware { get; }
        public string Host { get; }
        public string Manufacturer { get; set; }
        public string Model { get; set; }
        public string Product { get; }

        /// <summary>
        /// Being internal, this method can be called only from inside this assembly, such as from
        /// the Android registration's override.
        /// </summary>
        internal void WriteToXml( XmlWriter writer )
        {
            // Elements follow the order of the XmlNodes table, with AndroidId first and Product
            // last, which is the order a reader of Build sees.
            writer.WriteElementString( XmlNodes.AndroidId, AndroidId );
            writer.WriteElementString( XmlNodes.Brand, Brand );
            writer.WriteElementString( XmlNodes.Device, Device );
            writer.WriteElementString( XmlNodes.BuildId, BuildId );
            writer.WriteElementString( XmlNodes.Hardware, Hardware );
            writer.WriteElementString( XmlNodes.Host, Host );
            writer.WriteElementString( XmlNodes.Manufacturer, Manufacturer );
            writer.WriteElementString( XmlNodes.Model, Model );
            writer.WriteElementString( XmlNodes.Product, Product );
        }
    }
}
