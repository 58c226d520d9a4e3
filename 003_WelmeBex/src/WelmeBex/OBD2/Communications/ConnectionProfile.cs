using System.Collections.Generic;
using WelmeBex.OBD2.Communications.Channels;

namespace WelmeBex.OBD2.Communications
{
    /// <summary>
    /// Channel configuration with a display name, used to list and choose the fallback connection
    /// profiles.
    /// </summary>
    public class ConnectionProfile : ChannelConfiguration
    {
        readonly string name;

        /// <summary>
        /// The K-line settings of the ISO and KWP fallback profiles: the kind of link, whether
        /// modules are looked for, the five-baud initialization and its address, the speed, the
        /// header set on the adapter, and the header rewrites of requests and responses.
        /// </summary>
        internal ChannelType channelType;
        internal bool canModuleDiscovery;
        internal bool isoFiveBaudInitialization;
        internal byte? isoInitializationAddress;
        internal int? speed;
        internal string elmSetHeader;
        internal Dictionary<string, string> isoRequestHeaderModuleToValue = new();
        internal Dictionary<string, string> isoResponseHeaderModuleToValue = new();

        internal ConnectionProfile(string name)
        {
            this.name = name;
        }

        public string Name
        {
            get { return name; }
        }
    }

    /// <summary>
    /// ISO 9141-2, or KWP (ISO 14230) on the K-line.
    /// </summary>
    internal enum ChannelType
    {
        ISO,
        KLine
    }
}
