/*
 * Holds the serial port name and baud rate for a connection and round-trips them through XML as
 * ComPort, BaudRate and ChangeCommunicationRateOnConnect child elements. ToXml writes these
 * elements inside whatever element the caller has opened, and FromXml reads them back from that
 * element's node. The inherited ChangeCommunicationRateOnConnect flag travels alongside the two
 * local values, so a saved file restores all three.
 */
using System;
using System.Globalization;
using System.Xml;
using WelmeBex.OBD2.Communications.Drivers;

namespace WelmeBex.OBD2
{
    /// <summary>
    /// Describes the port and baud rate settings.
    /// </summary>
    public class CommSettings : ConnectionSettings
    {
        /// <summary>
        /// Retrieves default settings.
        /// </summary>
        public static CommSettings Default
        {
            get
            {
                // Each read builds a new object, so callers may change it without affecting later
                // defaults. It has an empty port name and the 115200 rate from FastBaudRate.
                return new CommSettings(string.Empty,
                    CommSettings.FastBaudRate);
            }
        }

        /// <summary>
        /// Constructs settings.
        /// </summary>
        /// <param name="comPort">The port, e.g., COM3.</param>
        /// <param name="baudRate">The baud rate, e.g., 500000.</param>
        public CommSettings(string comPort, int baudRate)
        {
            mComPort = comPort;
            mBaudRate = baudRate;
        }

        #region public properties

        /// <summary>
        /// The port, e.g., COM3.
        /// </summary>
        public string ComPort
        {
            get { return mComPort; }
            set { mComPort = value; }
        }

        /// <summary>
        /// The baud rate, e.g., 500000.
        /// </summary>
        public int BaudRate
        {
            get { return mBaudRate; }
            set { mBaudRate = value; }
        }

        #endregion public properties

        #region public methods

        /// <summary>
        /// Writes the settings to the Xml writer.
        /// </summary>
        /// <param name="writer">The Xml writer.</param>
        /// <param name="cultureInfo">The culture for number serialization.</param>
        public void ToXml(XmlWriter writer, CultureInfo cultureInfo)
        {
            // Com port.
            writer.WriteStartElement("ComPort");
            // ComPort.
            writer.WriteString(mComPort);
            writer.WriteEndElement();

            // BaudRate.
            writer.WriteStartElement("BaudRate");
            // Written with the supplied culture; FromXml parses it with its own culture argument,
            // so both sides should be given the same culture.
            writer.WriteString(mBaudRate.ToString(cultureInfo));
            writer.WriteEndElement();

            // ChangeCommunicationRateOnConnect.
            writer.WriteStartElement("ChangeCommunicationRateOnConnect");
            // Boolean.ToString ignores the culture and yields True or False, which Boolean.Parse
            // in FromXml reads back.
            writer.WriteString(ChangeCommunicationRateOnConnect.ToString(cultureInfo));
            writer.WriteEndElement();
        }

        /// <summary>
        /// Loads settings from the Xml node.
        /// </summary>
        /// <param name="xmlNode">The Xml node.</param>
        /// <param name="cultureInfo">The culture for number deserialization.</param>
        /// <returns></returns>
        public static CommSettings FromXml(XmlNode xmlNode, CultureInfo cultureInfo)
        {
            // Com port.
            var comPort = xmlNode["ComPort"].InnerText;
            // ComPort and BaudRate are required: if either element is missing, the indexer returns
            // null and reading InnerText throws. A baud rate that is not an integer makes
            // Int32.Parse throw.
            var baudRate = Int32.Parse(xmlNode["BaudRate"].InnerText,
                cultureInfo);

            var commSettings = new CommSettings(comPort, baudRate);

            // ChangeCommunicationRateOnConnect may be absent. In that case
            // it simply stays at its default value in ConnectionSettings.
            if (xmlNode["ChangeCommunicationRateOnConnect"] != null)
            {
                // Boolean.Parse accepts True or False in any letter case with surrounding
                // whitespace and throws on any other text.
                commSettings.ChangeCommunicationRateOnConnect = Boolean.Parse(
                    xmlNode["ChangeCommunicationRateOnConnect"].InnerText);
            }

            return commSettings;
        }

        #endregion public methods

        internal override string GetConnectionName() => ToBaseString();

        internal override string ToBaseString()
        {
            // Produces text such as COM3, 115200 from the two stored values; the inherited flag is
            // not included.
            return String.Format("{0}, {1}", mComPort, mBaudRate);
        }

        #region private constants

        /// <summary>
        /// The fast baud rate.
        /// </summary>
        const int FastBaudRate = 115200;

        #endregion private constants
        #region private variables

        /// <summary>
        /// Holds the comm port.
        /// </summary>
        private string mComPort;

        /// <summary>
        /// Holds the baud rate.
        /// </summary>
        private int mBaudRate;

        #endregion private variables

    }
}
