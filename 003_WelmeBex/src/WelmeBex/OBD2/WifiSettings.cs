using System.Globalization;
using System.Net;
using System.Runtime.CompilerServices;
using System.Xml;

namespace WelmeBex.OBD2
{
    /// <summary>
    /// Represents settings used in conjunction with Wifi.
    /// </summary>
    public class WifiSettings : ConnectionSettings
    {
        /// <summary>
        /// TCP port of the adapter.
        /// </summary>
        private int port;

        /// <summary>
        /// Sets the adapter address and port.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public WifiSettings(IPAddress ipAddress, int port)
        {
        }

        /// <summary>
        /// Static ready-made settings for the usual adapter.
        /// </summary>
        public static WifiSettings Default
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// Write-only; adapter address.
        /// </summary>
        public IPAddress IPAddress
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// Write-only; adapter port, stored in the port field.
        /// </summary>
        public int Port
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// Serializes the <see cref="WifiSettings"/> to the XmlWriter
        /// </summary>
        /// <param name="writer">The XmlWriter the stream should be serialized to</param>
        /// <param name="cultureInfo">Culture to use for stream serialization</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ToXml(XmlWriter writer, CultureInfo cultureInfo)
        {
        }
    }
}
