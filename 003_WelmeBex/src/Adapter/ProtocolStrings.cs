/*
 * Loads the adapter's protocol texts and message texts from ResourceLookup into read-only static
 * fields. It also declares the abstract base for adapter sessions and a plain flag holder. Static
 * constructors fill the string classes, so each table is built in full on the first read of any of
 * its fields and then stays fixed for the process. AdapterConnection reads ProtocolStrings.Label11
 * as the last step of its initialization.
 */
using App.Core;
using Model;
using Nodes;
using Tokens;

namespace Adapter {
    /// <summary>
    /// Each of the 41 fields is assigned exactly once, in the static constructor, and cannot change
    /// afterwards.
    /// </summary>
    internal static class ProtocolStrings {
        internal static readonly string Label01;
        internal static readonly string Label02;
        internal static readonly string Label03;
        internal static readonly string Label04;
        internal static readonly string Label05;
        internal static readonly string Label06;
        internal static readonly string Label07;
        internal static readonly string Label08;
        internal static readonly string Label09;
        internal static readonly string Label10;
        internal static readonly string Label11;
        internal static readonly string Label12;
        internal static readonly string Label13;
        internal static readonly string Label14;
        internal static readonly string Label15;
        internal static readonly string Label16;
        internal static readonly string Label17;
        internal static readonly string Label18;
        internal static readonly string Label19;
        internal static readonly string Label20;
        internal static readonly string Label21;
        internal static readonly string Label22;
        internal static readonly string Label23;
        internal static readonly string Label24;
        internal static readonly string Label25;
        internal static readonly string Label26;
        internal static readonly string Label27;
        internal static readonly string Label28;
        internal static readonly string Label29;
        internal static readonly string Label30;
        internal static readonly string Label31;
        internal static readonly string Label32;
        internal static readonly string Label33;
        internal static readonly string Label34;
        internal static readonly string Label35;
        internal static readonly string Label36;
        internal static readonly string Label37;
        internal static readonly string Label38;
        internal static readonly string Label39;
        internal static readonly string Label40;
        internal static readonly string Label41;
        /// <summary>
        /// The runtime runs this once, before the first field read. If any lookup throws, every
        /// later read of any label throws TypeInitializationException, not just reads of the one
        /// that failed.
        /// </summary>
        static ProtocolStrings() {
            Label01 = (string)(ResourceLookup.ajzn());
            Label02 = (string)(ResourceLookup.ajzo());
            Label03 = (string)(ResourceLookup.ajzp());
            Label04 = (string)(ResourceLookup.ajzq());
            Label05 = (string)(ResourceLookup.ajzr());
            Label06 = (string)(ResourceLookup.ajzs());
            Label07 = (string)(ResourceLookup.ajzt());
            Label08 = (string)(ResourceLookup.ajzu());
            Label09 = (string)(ResourceLookup.ajzv());
            Label10 = (string)(ResourceLookup.ajzw());
            Label11 = (string)(ResourceLookup.ajzx());
            // Label12 reads ahaj, which is outside the ajzn to akba run its neighbours follow, so
            // label numbers do not map one-to-one onto lookup order; keep each pairing when
            // editing.
            Label12 = (string)(ResourceLookup.ahaj());
            Label13 = (string)(ResourceLookup.ajzy());
            Label14 = (string)(ResourceLookup.ajzz());
            Label15 = (string)(ResourceLookup.akaa());
            Label16 = (string)(ResourceLookup.akab());
            Label17 = (string)(ResourceLookup.akac());
            Label18 = (string)(ResourceLookup.akad());
            Label19 = (string)(ResourceLookup.akae());
            Label20 = (string)(ResourceLookup.akaf());
            Label21 = (string)(ResourceLookup.akag());
            Label22 = (string)(ResourceLookup.akah());
            Label23 = (string)(ResourceLookup.akai());
            Label24 = (string)(ResourceLookup.akaj());
            Label25 = (string)(ResourceLookup.akak());
            Label26 = (string)(ResourceLookup.akal());
            Label27 = (string)(ResourceLookup.akam());
            Label28 = (string)(ResourceLookup.akan());
            Label29 = (string)(ResourceLookup.akao());
            Label30 = (string)(ResourceLookup.akap());
            Label31 = (string)(ResourceLookup.akaq());
            Label32 = (string)(ResourceLookup.akar());
            Label33 = (string)(ResourceLookup.akas());
            Label34 = (string)(ResourceLookup.akat());
            Label35 = (string)(ResourceLookup.akau());
            Label36 = (string)(ResourceLookup.akav());
            Label37 = (string)(ResourceLookup.akaw());
            Label38 = (string)(ResourceLookup.akax());
            Label39 = (string)(ResourceLookup.akay());
            Label40 = (string)(ResourceLookup.akaz());
            Label41 = (string)(ResourceLookup.akba());
        }
    }
} 

namespace Adapter {
    /// <summary>
    /// Follows the same pattern for eleven message texts, which are read in one sequence from ajzc
    /// to ajzm.
    /// </summary>
    internal static class MessageStrings {
        internal static readonly string Text01;

        internal static readonly string Text02;

        internal static readonly string Text03;

        internal static readonly string Text04;

        internal static readonly string Text05;

        internal static readonly string Text06;

        internal static readonly string Text07;

        internal static readonly string Text08;

        internal static readonly string Text09;

        internal static readonly string Text10;

        internal static readonly string Text11;

        /// <summary>
        /// This runs independently of the ProtocolStrings constructor, so reading a MessageStrings
        /// text does not load the protocol table, and a failure in one table leaves the other
        /// usable.
        /// </summary>
        static MessageStrings() {
            Text01 = (string)(ResourceLookup.ajzc());
            Text02 = (string)(ResourceLookup.ajzd());
            Text03 = (string)(ResourceLookup.ajze());
            Text04 = (string)(ResourceLookup.ajzf());
            Text05 = (string)(ResourceLookup.ajzg());
            Text06 = (string)(ResourceLookup.ajzh());
            Text07 = (string)(ResourceLookup.ajzi());
            Text08 = (string)(ResourceLookup.ajzj());
            Text09 = (string)(ResourceLookup.ajzk());
            Text10 = (string)(ResourceLookup.ajzl());
            Text11 = (string)(ResourceLookup.ajzm());
        }
    }
} 

namespace Adapter {
    /// <summary>
    /// Base class for classes that talk to an ELM 32x.
    /// </summary>
    abstract class AdapterTransportBase : SessionBase {
        /// <summary>
        /// Every concrete session must implement this for a Node and a KeyBinding; this base class
        /// holds no state of its own.
        /// </summary>
        protected abstract void ProcessRequest(Node node, KeyBinding binding);

        /// <summary>
        /// Passes the options straight to SessionBase.
        /// </summary>
        protected AdapterTransportBase(AdapterOptions p) : base(p) {}
    }
} 

namespace Adapter {
    /// <summary>
    /// Holds three private flags that start false; the empty public constructor leaves them at that
    /// default.
    /// </summary>
    internal class ConnectionFlags {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool flag1;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool flag2;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool flag3;

        public ConnectionFlags() { }
    }
}
