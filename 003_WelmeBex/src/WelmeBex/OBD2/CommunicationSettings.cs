/*
 * Holds connect-time options for the communicator. Most settings are write-only and kept in
 * private fields. The initialization command list and the command blacklist are exposed as live
 * lists that callers fill in place. ToXml writes nothing to the writer.
 */
using System.Collections.Generic;
using System.Xml;
using System.Globalization;

namespace WelmeBex.OBD2
{
	public class CommunicationSettings
    {
        private bool automaticallyDisableUnsupportedRequests;
        public bool AutomaticallyDisableUnsupportedRequests
        {
            set { automaticallyDisableUnsupportedRequests = value; }
        }

        private List<string> interfaceInitializationCommands = new List<string>();

        public List<string> InterfaceInitializationCommands
        {
            get 
            {
                return interfaceInitializationCommands; 
            }
        }

        private List<string> commandBlacklist = new List<string>();

        public List<string> CommandBlacklist
        {
            get { return commandBlacklist; }
        }

        private bool enableBlacklist;
        public bool EnableBlacklist
        {
            set { this.enableBlacklist = value; }
        }

        /// <summary>
        /// The blacklist counts as active only when it is switched on and holds at least one
        /// command. An enabled but empty list stays inactive, so the communicator skips its
        /// no-connection debug dump.
        /// </summary>
        public bool IsBlacklistActive
        {
            get
            {
                return this.enableBlacklist && this.commandBlacklist.Count > 0;
            }
        }

        private bool freezeHeaders;
        public bool FreezeHeaders
        {
            set { this.freezeHeaders = value; }
        }

        private bool disableMode09;
        public bool DisableMode09
        {
            set { this.disableMode09 = value; }
        }

        private int postConnectReadTimeout = 8000;
        public int PostConnectReadTimeout
        {
            set
            {
                this.postConnectReadTimeout = value;
            }
        }

        public void ToXml(XmlWriter writer, CultureInfo cultureInfo)
        {
        }
    }
}
