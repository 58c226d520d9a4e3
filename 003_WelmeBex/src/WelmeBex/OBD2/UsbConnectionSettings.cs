/*
 * Wraps a UsbDevice as connection settings and saves it as a single Device element whose contents
 * UsbDevice writes and reads. The device reference is stored as given and can be replaced through
 * Device.
 */
using System;
using System.Globalization;
using System.Xml;

namespace WelmeBex.OBD2
{
    /// <summary>
    /// Describes the settings for a UsbDevice.
    /// </summary>
    public class UsbConnectionSettings : ConnectionSettings
    {
        #region constructors

        public UsbConnectionSettings(UsbDevice device)
        {
            // The device must not be null before ToBaseString or ToXml is called, because both
            // dereference it.
            mDevice = device;
        }

        #endregion constructors
        #region public properties

        public static UsbConnectionSettings Default
        {
            get
            {
                // Each read builds a fresh instance with empty text and id zero, so changing one
                // default does not affect another.
                return new UsbConnectionSettings(new UsbDevice(
                    string.Empty, string.Empty, 0));
            }
        }

        /// <summary>
        /// Holds the device.
        /// </summary>
        public UsbDevice Device
        {
            get { return mDevice; }
            set { mDevice = value; }
        }

        #endregion public properties
        #region internal methods

        internal override string ToBaseString()
        {
            // For example, a device described as Adapter with serial A1 gives Adapter (A1).
            return String.Format("{0} ({1})", mDevice.Description,
                mDevice.SerialNumber);
        }

        #endregion internal methods
        #region public methods

        /// <summary>
        /// Writes the settings to the Xml writer.
        /// </summary>
        /// <param name="writer">The Xml writer.</param>
        /// <param name="cultureInfo">The culture for number serialization.</param>
        public void ToXml(XmlWriter writer, CultureInfo cultureInfo)
        {
            // Device.
            writer.WriteStartElement("Device");
            // The device's own elements go inside the Device element opened here, which is the
            // same element FromXml reads.
            mDevice.ToXml(writer, cultureInfo);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Loads settings from the Xml node.
        /// </summary>
        /// <param name="xmlNode">The Xml node.</param>
        /// <param name="cultureInfo">The culture for number deserialization.</param>
        /// <returns></returns>
        public static UsbConnectionSettings FromXml(XmlNode xmlNode, CultureInfo cultureInfo)
        {
            // Device.
            var device = UsbDevice.FromXml(xmlNode["Device"],
                cultureInfo);

            // The Device element is required: if it is missing, UsbDevice.FromXml receives null
            // and throws on its first child lookup.
            return new UsbConnectionSettings(device);
        }

        #endregion public methods
        #region private variables

        /// <summary>
        /// Holds the settings.
        /// </summary>
        private UsbDevice mDevice;

        #endregion private variables

    }
}
