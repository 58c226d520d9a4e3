using SQLite;
using System;
namespace Diagnostics
{
    public partial class ConnectionSettings
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        lo baseOptions;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        ConnectionFlags flags;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        readonly PairSettings pairSettings = new PairSettings();
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        readonly MetaSettings metaSettings = new MetaSettings();
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        readonly RangeSettings rangeSettings = new RangeSettings();
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        readonly LevelRange levelRange = new LevelRange();
        /// <summary>
        /// Groups limit, timing, interval, window and range settings, plus flags for which
        /// connection modes apply. The four settings objects are created by field initializers,
        /// which run before either constructor body, so they always exist when the constructor
        /// writes into the nested values. Every constructed instance starts with all flags set.
        /// </summary>
        public ConnectionSettings(bool limitEnabled, int limit, bool timingEnabled, uint timingStart, uint timingEnd, bool intervalEnabled, uint interval, bool windowEnabled, uint window)
        {
            ablz.abmr.abmu = limitEnabled;
            ablz.abmr.abmv = limit;
            ablz.abms.abmw = timingEnabled;
            ablz.abms.abmx = timingStart;
            ablz.abms.abmy = timingEnd;
            abma.abmz.abnb = intervalEnabled;
            abma.abmz.abnc = interval;
            abma.abna.abnd = windowEnabled;
            abma.abna.abne = window;
            // All is 15, the OR of Primary 1, Secondary 2, Extended 4 and Flagged 8, so every mode
            // starts out enabled.
            abmd = ConnectionFlags.All;
        }

        /// <summary>
        /// Defaults: limit off at 1200, timing on from 0 to 30000, interval off at 3000, window on
        /// at 2000.
        /// </summary>
        public ConnectionSettings() : this(false, 1200, true, 0u, 30000u, false, 3000u, true, 2000u)
        {
        }

        /// <summary>
        /// Each named value is a single bit, so any combination can be ORed and tested with
        /// HasFlag; None (0) means no mode.
        /// </summary>
        [Flags]
        public enum ConnectionFlags
        {
            None = 0,
            Primary = 1,
            Secondary = 2,
            Extended = 4,
            Flagged = 8,
            All = 15
        }
    }
}
