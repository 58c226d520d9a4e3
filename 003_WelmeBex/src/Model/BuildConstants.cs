/*
 * Builds a fixed catalogue of preset connection profiles once, in a static constructor, and
 * exposes each one as a public static ReasonedError. Every preset gets a name from ResourceLookup
 * and an init style in adun. Most also get a Selector holding an amd mode and an optional adsp
 * value, and some get a message header from a KeyBinding or ConnectionManager.hlj, together with
 * the adur and adus flags. The other presets are made from one already built, through oay and a
 * handler method on the single Handlers instance, so construction order matters.
 */
namespace Model
{
    public static partial class NodeRegistry
    {
        /// <summary>
        /// Each NodeNNName holds the text fetched from ResourceLookup in the static constructor and
        /// is passed as the name of the matching preset; being readonly, it is fixed once the type
        /// is initialised.
        /// </summary>
        private static readonly string Node01Name;

        /// <summary>
        /// The preset fields are public and not readonly, so other code can replace them. A preset
        /// derived from this one keeps whatever oay returned during the static constructor and is
        /// not rebuilt.
        /// </summary>
        public static ReasonedError Node01;

        private static readonly string Node02Name;

        public static ReasonedError Node02;

        private static readonly string Node03Name;

        public static ReasonedError Node03;

        private static readonly string Node04Name;

        public static ReasonedError Node04;

        private static readonly string Node05Name;

        public static ReasonedError Node05;

        private static readonly string Node06Name;

        public static ReasonedError Node06;

        private static readonly string Node07Name;

        public static ReasonedError Node07;

        private static readonly string Node08Name;

        public static ReasonedError Node08;

        private static readonly string Node09Name;

        public static ReasonedError Node09;

        private static readonly string Node10Name;

        public static ReasonedError Node10;

        private static readonly string Node11Name;

        public static ReasonedError Node11;

        private static readonly string Node12Name;

        public static ReasonedError Node12;

        private static readonly string Node13Name;

        public static ReasonedError Node13;

        private static readonly string Node14Name;

        public static ReasonedError Node14;

        private static readonly string Node15Name;

        public static ReasonedError Node15;

        private static readonly string Node16Name;

        public static ReasonedError Node16;

        private static readonly string Node17Name;

        public static ReasonedError Node17;

        private static readonly string Node18Name;

        public static ReasonedError Node18;

        private static readonly string Node19Name;

        public static ReasonedError Node19;

        private static readonly string Node20Name;

        public static ReasonedError Node20;

        private static readonly string Node21Name;

        public static ReasonedError Node21;

        private static readonly string Node22Name;

        public static ReasonedError Node22;

        private static readonly string Node23Name;

        public static ReasonedError Node23;

        private static readonly string Node24Name;

        public static ReasonedError Node24;

        private static readonly string Node25Name;

        public static ReasonedError Node25;

        private static readonly string Node26Name;

        public static ReasonedError Node26;

        private static readonly string Node27Name;

        public static ReasonedError Node27;

        /// <summary>
        /// Runs once, before the first use of NodeRegistry. Each derived preset reads its base
        /// field, so the base must be assigned earlier in this body. Moving the Node03 line above
        /// Node02 = node02 would call oay on a Node02 that is still null.
        /// </summary>
        static NodeRegistry()
        {
            // Node01 and Node02 share the Iso9141 init style and adsp 51, and differ only in the
            // amd value: Extended versus Standard.
            Node01Name = (string)App.Core.ResourceLookup.akfi();
            ReasonedError node01 = new ReasonedError(Node01Name, false);
            ((Nodes.Label)node01).adun = TaskExtensions.__n8aabab9ba98811ca008e8883.Iso9141;
            // The initializer sets adsp after the Selector(amd) constructor has stored the mode.
            // Because 51 is not zero, Label.ToString appends it to this preset's display text.
            node01.aduo = new Selector(amd.Extended){adsp = 51};
            Node01 = node01;

            Node02Name = (string)App.Core.ResourceLookup.akfj();
            ReasonedError node02 = new ReasonedError(Node02Name, false);
            ((Nodes.Label)node02).adun = TaskExtensions.__n8aabab9ba98811ca008e8883.Iso9141;
            node02.aduo = new Selector(amd.Standard){adsp = 51};
            Node02 = node02;

            Node03Name = (string)App.Core.ResourceLookup.akfk();
            // Node03 and Node04 both derive from Node02, each with its own handler. The delegates
            // are bound to Handlers.Instance, so all handlers run against the same object.
            Node03 = Node02.oay(Node03Name, new System.Action<ReasonedError>(NodeRegistry.Handlers.Instance.yua));

            Node04Name = (string)App.Core.ResourceLookup.akfl();
            Node04 = Node02.oay(Node04Name, new System.Action<ReasonedError>(NodeRegistry.Handlers.Instance.yub));

            // Node05 and Node06 repeat the Node01/Node02 pair, with Iso14230SlowInit in place of
            // Iso9141.
            Node05Name = (string)App.Core.ResourceLookup.akfm();
            ReasonedError node05 = new ReasonedError(Node05Name, false);
            ((Nodes.Label)node05).adun = TaskExtensions.__n8aabab9ba98811ca008e8883.Iso14230SlowInit;
            node05.aduo = new Selector(amd.Extended){adsp = 51};
            Node05 = node05;

            Node06Name = (string)App.Core.ResourceLookup.akfn();
            ReasonedError node06 = new ReasonedError(Node06Name, false);
            ((Nodes.Label)node06).adun = TaskExtensions.__n8aabab9ba98811ca008e8883.Iso14230SlowInit;
            node06.aduo = new Selector(amd.Standard){adsp = 51};
            Node06 = node06;

            Node07Name = (string)App.Core.ResourceLookup.akfo();
            // Node07 and Node08 derive from the Standard slow-init preset, Node06, while Node09
            // and Node11 below derive from the Extended one, Node05.
            Node07 = Node06.oay(Node07Name, new System.Action<ReasonedError>(NodeRegistry.Handlers.Instance.yuc));

            Node08Name = (string)App.Core.ResourceLookup.akfp();
            Node08 = Node06.oay(Node08Name, new System.Action<ReasonedError>(NodeRegistry.Handlers.Instance.yud));

            Node09Name = (string)App.Core.ResourceLookup.akfq();
            Node09 = Node05.oay(Node09Name, new System.Action<ReasonedError>(NodeRegistry.Handlers.Instance.yue));

            Node10Name = (string)App.Core.ResourceLookup.akfr();
            Node10 = Node09.oay(Node10Name, new System.Action<ReasonedError>(NodeRegistry.Handlers.Instance.yuf));

            Node11Name = (string)App.Core.ResourceLookup.akfs();
            Node11 = Node05.oay(Node11Name, new System.Action<ReasonedError>(NodeRegistry.Handlers.Instance.yug));

            Node12Name = (string)App.Core.ResourceLookup.akft();
            // Node12 is three steps from Node05, through Node09 and Node10, so both of those must
            // be assigned before this line.
            Node12 = Node10.oay(Node12Name, new System.Action<ReasonedError>(NodeRegistry.Handlers.Instance.yuh));

            Node13Name = (string)App.Core.ResourceLookup.akfu();
            // The fast-init pair sets no adsp. The fast-init branch of Label.ToString never prints
            // adsp, so their text shows only the mode.
            ReasonedError node13 = new ReasonedError(Node13Name, false);
            ((Nodes.Label)node13).adun = TaskExtensions.__n8aabab9ba98811ca008e8883.Iso14230FastInit;
            node13.aduo = new Selector(amd.Extended);
            Node13 = node13;

            Node14Name = (string)App.Core.ResourceLookup.akfv();
            ReasonedError node14 = new ReasonedError(Node14Name, false);
            ((Nodes.Label)node14).adun = TaskExtensions.__n8aabab9ba98811ca008e8883.Iso14230FastInit;
            node14.aduo = new Selector(amd.Standard);
            Node14 = node14;

            Node15Name = (string)App.Core.ResourceLookup.akfw();
            // headerNode is reused for Node18 below. Node15 already holds the first object when
            // the local is reassigned, so the two presets stay separate.
            ReasonedError headerNode = new ReasonedError(Node15Name, false);
            ((Nodes.Label)headerNode).adun = TaskExtensions.__n8aabab9ba98811ca008e8883.Iso14230FastInit;
            // The header is given as literal bytes with Physical addressing, and no Selector is
            // set. Label.ToString's fast-init branch still copes, because aduo?.adso falls back to
            // amd.None when aduo is null.
            headerNode.aduq = new KeyBinding(TaskExtensions.__n8aabab9ba98811ca008e8883.Iso14230FastInit, Diagnostics.ls.Physical, new byte[]{129,19,241});
            // Every preset that receives a header in aduq also sets adur to true.
            headerNode.adur = true;
            Node15 = headerNode;

            Node16Name = (string)App.Core.ResourceLookup.akfx();
            Node16 = Node15.oay(Node16Name, new System.Action<ReasonedError>(NodeRegistry.Handlers.Instance.yui));

            Node17Name = (string)App.Core.ResourceLookup.akfy();
            Node17 = Node15.oay(Node17Name, new System.Action<ReasonedError>(NodeRegistry.Handlers.Instance.yuj));

            Node18Name = (string)App.Core.ResourceLookup.akfz();
            headerNode = new ReasonedError(Node18Name, false);
            ((Nodes.Label)headerNode).adun = TaskExtensions.__n8aabab9ba98811ca008e8883.Iso14230FastInit;
            headerNode.aduq = new KeyBinding(TaskExtensions.__n8aabab9ba98811ca008e8883.Iso14230FastInit, Diagnostics.ls.Physical, new byte[]{129,16,252});
            // Node18 differs from Node15 only in the last two header bytes, and adus is set equal
            // to the last one, 252. Throughout this constructor, adus, when set, matches the final
            // header byte or the third hlj argument; presets ending in 241 leave it unset.
            headerNode.adus = 252;
            headerNode.adur = true;
            Node18 = headerNode;

            Node19Name = (string)App.Core.ResourceLookup.akga();
            ReasonedError node19 = new ReasonedError(Node19Name, false);
            ((Nodes.Label)node19).adun = TaskExtensions.__n8aabab9ba98811ca008e8883.Iso14230FastInit;
            // Here the header comes from ConnectionManager.hlj instead of a literal array, with
            // the same trailing values, 19 and 241, as Node15. The first argument is true for
            // fast-init presets and false for the slow-init ones below.
            node19.aduq = Diagnostics.ConnectionManager.hlj(true, 19, 241, null);
            node19.adur = true;
            Node19 = node19;

            Node20Name = (string)App.Core.ResourceLookup.akgb();
            Node20 = Node19.oay(Node20Name, new System.Action<ReasonedError>(NodeRegistry.Handlers.Instance.yuk));

            Node21Name = (string)App.Core.ResourceLookup.akgc();
            ReasonedError node21 = new ReasonedError(Node21Name, false);
            ((Nodes.Label)node21).adun = TaskExtensions.__n8aabab9ba98811ca008e8883.Iso14230FastInit;
            node21.aduq = Diagnostics.ConnectionManager.hlj(true, 19, 252, null);
            node21.adus = 252;
            node21.adur = true;
            Node21 = node21;

            Node22Name = (string)App.Core.ResourceLookup.akgd();
            Node22 = Node21.oay(Node22Name, new System.Action<ReasonedError>(NodeRegistry.Handlers.Instance.yul));

            Node23Name = (string)App.Core.ResourceLookup.akge();
            ReasonedError node23 = new ReasonedError(Node23Name, false);
            ((Nodes.Label)node23).adun = TaskExtensions.__n8aabab9ba98811ca008e8883.Iso14230FastInit;
            // Node23 is the only fast-init preset that carries both a Selector and a header.
            node23.aduo = new Selector(amd.Extended);
            node23.aduq = Diagnostics.ConnectionManager.hlj(true, 19, 240, null);
            node23.adus = 240;
            node23.adur = true;
            Node23 = node23;

            Node24Name = (string)App.Core.ResourceLookup.akgf();
            ReasonedError node24 = new ReasonedError(Node24Name, false);
            ((Nodes.Label)node24).adun = TaskExtensions.__n8aabab9ba98811ca008e8883.Iso14230SlowInit;
            // Slow-init presets with a header use adsp 19, the same value hlj gets as its second
            // argument. With aduq set and adsp non-zero, Label.ToString also appends the header
            // marker.
            node24.aduo = new Selector(amd.Extended){adsp = 19};
            node24.aduq = Diagnostics.ConnectionManager.hlj(false, 19, 240, null);
            node24.adus = 240;
            node24.adur = true;
            Node24 = node24;

            Node25Name = (string)App.Core.ResourceLookup.akgg();
            ReasonedError node25 = new ReasonedError(Node25Name, false);
            ((Nodes.Label)node25).adun = TaskExtensions.__n8aabab9ba98811ca008e8883.Iso14230SlowInit;
            // A mode of amd.None does not suppress the adsp part: Label.ToString checks only that
            // adsp is non-zero.
            node25.aduo = new Selector(amd.None){adsp = 19};
            node25.aduq = Diagnostics.ConnectionManager.hlj(false, 19, 241, null);
            node25.adur = true;
            Node25 = node25;

            Node26Name = (string)App.Core.ResourceLookup.akgh();
            Node26 = Node25.oay(Node26Name, new System.Action<ReasonedError>(NodeRegistry.Handlers.Instance.yum));

            Node27Name = (string)App.Core.ResourceLookup.akgi();
            ReasonedError node27 = new ReasonedError(Node27Name, false);
            ((Nodes.Label)node27).adun = TaskExtensions.__n8aabab9ba98811ca008e8883.Iso14230SlowInit;
            node27.aduo = new Selector(amd.None){adsp = 19};
            node27.aduq = Diagnostics.ConnectionManager.hlj(false, 19, 252, null);
            node27.adus = 252;
            node27.adur = true;
            Node27 = node27;
        }

        [System.Serializable]
        private sealed partial class Handlers
        {
            /// <summary>
            /// The one shared instance that every handler delegate in the static constructor is
            /// bound to.
            /// </summary>
            public static readonly NodeRegistry.Handlers Instance = new NodeRegistry.Handlers();

            public Handlers()
            {
            }
        }
    }

    internal partial class Selector
    {
        /// <summary>
        /// The attribute hides these fields from debugger variable windows only; it has no effect
        /// on code.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private amd initMode;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private byte address;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool isEnabled;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int firstValue;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int secondValue;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private ac.ahm firstRule;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private ac.ahm secondRule;

        /// <summary>
        /// A parameterless Selector starts with mode amd.None.
        /// </summary>
        internal Selector()
            : this(amd.None)
        {
        }

        internal Selector(amd mode)
        {
            // The mode is stored through adso, the member that Label.ToString reads back as
            // current.adso.
            adso = mode;
        }
    }

    /// <summary>
    /// An immutable pair of a flag and an optional mask. The mask defaults to null, so a MaskInfo
    /// can be enabled without bytes, and default(MaskInfo) gives false and null.
    /// </summary>
    internal struct MaskInfo
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly bool isEnabled;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly byte[] maskBytes;

        internal MaskInfo(bool enabled, byte[] mask = null)
        {
            isEnabled = enabled;
            maskBytes = mask;
        }
    }

    internal partial class KeyBinding : alt
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly Diagnostics.ls addressMode;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly byte[] headerBytes;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private byte lastByte;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool isActive;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private uint counter;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private BufferPair buffers;

        private string text;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool isPending;

        /// <summary>
        /// The header array is kept by reference, not copied, so later changes to the caller's
        /// array show through. The presets pass fresh array literals, so none of them share an
        /// array.
        /// </summary>
        internal KeyBinding(TaskExtensions.__n8aabab9ba98811ca008e8883 protocol, Diagnostics.ls mode, params byte[] header)
        {
            oeg = protocol;
            addressMode = mode;
            headerBytes = header;
        }

        public override string ToString() => adtm;
    }

    internal ref partial struct TextToken
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string firstText;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string secondText;

        /// <summary>
        /// Holding a ReadOnlySpan&lt;byte&gt; is why TextToken must be a ref struct: it can live
        /// only on the stack and can never be boxed or stored in a class field.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly System.ReadOnlySpan<byte> data;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private byte current;

        internal TextToken(string text)
        {
            adts = text;
            adtr = null;
            // Converting a null byte[] to ReadOnlySpan<byte> gives an empty span, so data.Length
            // is 0 for a token built from text.
            data = (System.ReadOnlySpan<byte>)(byte[])null;
            adtw = 0;
        }

        /// <summary>
        /// In this counterpart of the text constructor, the text members are null and only the span
        /// holds input; both constructors set adtw to 0.
        /// </summary>
        internal TextToken(System.ReadOnlySpan<byte> bytes)
        {
            data = bytes;
            adtr = null;
            adts = null;
            adtw = 0;
        }
    }

    public class Provider
    {
        public static readonly ConnectionType Default;

        public Provider()
        {
        }
    }
}
