/*
 * Groups the adapter communication options a user can change into one mutable object. These are
 * on/off flags such as the blacklist switch and frozen headers, plus a post-connect read timeout,
 * two timing enums and the IxtaVel options. Each value is a plain field behind a property with no
 * checks, so any value set is stored as given. The two command lists have no setters, so callers
 * edit their contents in place and can never swap the list objects.
 */
using System.Collections.Generic;

namespace WelmeBex.OBD2.Communications
{
    /// <summary>
    /// User-adjustable adapter communication options, such as initialization commands, blacklist,
    /// timing and IxtaVel settings.
    /// </summary>
    public class CommunicationSettings
    {
        bool automaticallyDisableUnsupportedRequests;
        readonly List<string> interfaceInitializationCommands;
        readonly List<string> commandBlacklist;
        bool enableBlacklist;
        bool freezeHeaders;
        bool disableMode09;
        bool tryAlternateConnectionProfiles;
        int postConnectReadTimeout;
        EcuResponseWaitTime ecuResponseWaitTime;
        ElmAdaptiveTiming elmAdaptiveTiming;
        bool ignorePIDConverterSupportByte;
        IxtaVelSettings ixtaVelSettings;

        public bool AutomaticallyDisableUnsupportedRequests
        {
            get { return automaticallyDisableUnsupportedRequests; }
            set { automaticallyDisableUnsupportedRequests = value; }
        }

        /// <summary>
        /// Returns the list itself, not a copy, so adding or removing commands through this
        /// property changes the settings object.
        /// </summary>
        public List<string> InterfaceInitializationCommands
        {
            get { return interfaceInitializationCommands; }
        }

        public List<string> CommandBlacklist
        {
            get { return commandBlacklist; }
        }

        public bool EnableBlacklist
        {
            get { return enableBlacklist; }
            set { enableBlacklist = value; }
        }

        public bool IsBlacklistActive
        {
            // Active only when all three conditions hold: the list exists, it has at least one
            // entry, and the switch is on. For example, EnableBlacklist true with an empty list
            // still gives false. The null check runs first, so an absent list yields false rather
            // than an exception.
            get { return commandBlacklist != null && commandBlacklist.Count > 0 && enableBlacklist; }
        }

        public bool FreezeHeaders
        {
            get { return freezeHeaders; }
            set { freezeHeaders = value; }
        }

        public bool DisableMode09
        {
            get { return disableMode09; }
            set { disableMode09 = value; }
        }

        public bool TryAlternateConnectionProfiles
        {
            get { return tryAlternateConnectionProfiles; }
            set { tryAlternateConnectionProfiles = value; }
        }

        public int PostConnectReadTimeout
        {
            get { return postConnectReadTimeout; }
            set { postConnectReadTimeout = value; }
        }

        public EcuResponseWaitTime EcuResponseWaitTime
        {
            get { return ecuResponseWaitTime; }
            set { ecuResponseWaitTime = value; }
        }

        public ElmAdaptiveTiming ElmAdaptiveTiming
        {
            get { return elmAdaptiveTiming; }
            set { elmAdaptiveTiming = value; }
        }

        public bool IgnorePIDConverterSupportByte
        {
            get { return ignorePIDConverterSupportByte; }
            set { ignorePIDConverterSupportByte = value; }
        }

        public IxtaVelSettings IxtaVelSettings
        {
            get { return ixtaVelSettings; }
            set { ixtaVelSettings = value; }
        }
    }
}
