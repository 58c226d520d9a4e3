/*
 * Describes a USB adapter by its description text, serial number and numeric id, all fixed at
 * construction, and saves it as three XML child elements. ToXml writes them inside an element the
 * caller has opened. FromXml expects that element's node with Description, SerialNumber and Id
 * children and parses Id with the supplied culture.
 */
using System;
using System.Globalization;
using System.IO.Ports;
using System.Xml;
using WelmeBex.FtdiComm;

namespace WelmeBex.OBD2
{
    /// <summary>
    /// Represents a USB device.
    /// </summary>
    public class UsbDevice
    {
        #region public constructors

        /// <summary>
        /// Constructs a UsbDevice.
        /// </summary>
        /// <param name="description">The description of the device.</param>
        /// <param name="serialNumber">The serial number of the device.</param>
        /// <param name="id">The id of the device.</param>
        public UsbDevice(string description,
            string serialNumber, uint id)
        {
            // No checks are made; null strings are stored as given.
            Description = description;
            SerialNumber = serialNumber;
            Id = id;
        }

        #endregion public constructors
        #region public properties

        /// <summary>
        /// The description of the device.
        /// </summary>
        public string Description { get; private set; }

        /// <summary>
        /// The serial number of the device.
        /// </summary>
        public string SerialNumber { get; private set; }

        /// <summary>
        /// The id of the device.
        /// </summary>
        public uint Id { get; private set; }

        #endregion public properties
        #region public methods

        /// <summary>
        /// Writes the device to the Xml writer.
        /// </summary>
        /// <param name="writer">The Xml writer.</param>
        /// <param name="cultureInfo">The culture for number serialization.</param>
        public void ToXml(XmlWriter writer, CultureInfo cultureInfo)
        {
            // Description.
            writer.WriteStartElement("Description");
            // XmlWriter.WriteString escapes markup characters. A null or empty value writes no
            // text, so FromXml reads it back as an empty string, not null.
            writer.WriteString(Description);
            writer.WriteEndElement();

            // SerialNumber.
            writer.WriteStartElement("SerialNumber");
            writer.WriteString(SerialNumber);
            writer.WriteEndElement();

            // Id.
            writer.WriteStartElement("Id");
            // A uint is written as plain digits, up to 4294967295, and read back with
            // UInt32.Parse.
            writer.WriteString(Id.ToString(cultureInfo));
            writer.WriteEndElement();
        }

        /// <summary>
        /// Creates an instance from the Xml given to the ToXml()
        /// method.
        /// </summary>
        /// <param name="xmlNode">The Xml node.</param>
        /// <param name="cultureInfo">The culture for number deserialization.</param>
        /// <returns></returns>
        public static UsbDevice FromXml(XmlNode xmlNode, CultureInfo cultureInfo)
        {
            // All three children must exist, or reading InnerText on the null indexer result
            // throws. An Id that is negative or above the uint range makes UInt32.Parse throw
            // OverflowException.
            return new UsbDevice(
                xmlNode["Description"].InnerText,
                xmlNode["SerialNumber"].InnerText,
                UInt32.Parse(xmlNode["Id"].InnerText, cultureInfo));
        }

        #endregion public methods
    }
}
