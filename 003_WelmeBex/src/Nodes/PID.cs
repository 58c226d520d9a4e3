/*
 * Models the tree of scanned items. A Node pairs an integer id with a Label and owns its own
 * NodeState; ChildNode and LeafNode extend Node, and NodeCollection is the abstract container,
 * with array-backed and list-backed variants. Label carries a connection profile and turns it into
 * display text chosen by its init style.
 */
using WelmeBex.Resources;

namespace Nodes
{
    internal class Node : Model.ModeBase
    {
        private const int Limit = 60;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly int nodeId;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly Label nodeLabel;

        private int? lastValue;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool isActive;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Model.KeyBinding binding;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool isPending;

        /// <summary>
        /// Created with each Node and readonly, so every node has its own state object, which is
        /// never swapped or shared.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly NodeState state = new NodeState();

        /// <summary>
        /// Both values are stored as given; nothing checks label for null.
        /// </summary>
        internal Node(int id, Label label)
        {
            nodeId = id;
            nodeLabel = label;
        }
    }

    internal class NodeState
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private byte value;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool isSet;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool isDirty;
    }

    public partial class Label
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Model.Selector selector;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Model.RetryPolicy retryPolicy;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Model.KeyBinding binding;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool isLocked;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly bool isCustom;

        /// <summary>
        /// Every Label starts with 241 here unless it is changed later.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private byte sourceAddress = 241;

        internal Label(bool custom)
        {
            isCustom = custom;
        }

        /// <summary>
        /// Builds the text from the init style in adun, but only while adut is false. Iso9141 and
        /// slow init share one branch with different prefixes, fast init has its own branch, and
        /// the last branch handles styles that af.ail.mwy accepts when adup is set. Any other
        /// style, a null adup, or adut true falls through to adun.GetDescription().
        /// </summary>
        public override string ToString()
        {
            if (!adut)
            {
                if (adun == TaskExtensions.__n8aabab9ba98811ca008e8883.Iso9141 || adun == TaskExtensions.__n8aabab9ba98811ca008e8883.Iso14230SlowInit)
                {
                    System.Text.StringBuilder builder = new System.Text.StringBuilder();
                    if (adun == TaskExtensions.__n8aabab9ba98811ca008e8883.Iso9141)
                    {
                        builder.Append((string)App.Core.ResourceLookup.aket());
                    }
                    else
                    {
                        builder.Append((string)App.Core.ResourceLookup.akeu());
                    }

                    Model.Selector current = aduo;
                    if (current != null)
                    {
                        builder.Append(ojl(current.adso));
                        // adsp is printed only when non-zero, and the akew header marker sits
                        // inside this check, so an Iso9141 or slow-init preset with a header but
                        // adsp 0 shows no marker. For Node24 (slow init, Extended, adsp 19, header
                        // set), the pieces are akeu, the Extended text, ahct, 19 formatted with
                        // aiib, akev, akew, then ajrp.
                        if (current.adsp != 0)
                        {
                            builder.Append((string)App.Core.ResourceLookup.ahct());
                            builder.Append(current.adsp.ToString((string)App.Core.ResourceLookup.aiib()));
                            builder.Append((string)App.Core.ResourceLookup.akev());
                            if (aduq != null)
                            {
                                builder.Append((string)App.Core.ResourceLookup.akew());
                            }
                        }
                    }

                    builder.Append((string)App.Core.ResourceLookup.ajrp());
                    return builder.ToString();
                }
                else if (adun == TaskExtensions.__n8aabab9ba98811ca008e8883.Iso14230FastInit)
                {
                    System.Text.StringBuilder text = new System.Text.StringBuilder();
                    text.Append((string)App.Core.ResourceLookup.akex());
                    // aduo may be null here; the null-conditional then falls back to amd.None.
                    // Unlike the branch above, the marker does not depend on adsp, so Node15 gives
                    // akex, the None text, akew, then ajrp.
                    text.Append(ojl(aduo?.adso ?? Model.amd.None));
                    if (aduq != null)
                    {
                        text.Append((string)App.Core.ResourceLookup.akew());
                    }

                    text.Append((string)App.Core.ResourceLookup.ajrp());
                    return text.ToString();
                }
                else if (af.ail.mwy(adun) && adup != null)
                {
                    bool flag = aduu;
                    // The bit count passed to the format is 11 when af.ail.mxe accepts adun, and
                    // 29 otherwise.
                    int bits = af.ail.mxe(adun) ? 11 : 29;
                    string prefix = (string)(flag ? App.Core.ResourceLookup.akez() : App.Core.ResourceLookup.akey());
                    return string.Format((string)App.Core.ResourceLookup.akfa(), prefix, bits, ojk(adup.adrq, flag, adun));
                }
            }

            return adun.GetDescription();
        }
    }

    /// <summary>
    /// Subclasses decide the storage: ArrayNodeCollection keeps a Node array and ListNodeCollection
    /// a list of LeafNode, both reached through GetNodes, CreateNode and AddNode.
    /// </summary>
    internal abstract class NodeCollection
    {
        internal abstract int Depth
        {
            get;
        }

        protected abstract System.Collections.Generic.IEnumerable<Node> GetNodes();

        protected abstract Node CreateNode(Label label, int index);

        protected abstract void AddNode(Node node);
    }

    internal class ChildNode : Node
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool isLoaded;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool isVisible;

        internal ChildNode(int id, Label label)
            : base(id, label)
        {
        }
    }

    internal partial class ArrayNodeCollection : NodeCollection
    {
        private Node[] nodes;
    }

    internal class LeafNode : ChildNode
    {
        internal LeafNode(int id, Label label)
            : base(id, label)
        {
        }
    }

    internal partial class ListNodeCollection : NodeCollection
    {
        /// <summary>
        /// The list is created empty with each collection, and its reference is readonly, though
        /// its contents can still change.
        /// </summary>
        private readonly System.Collections.Generic.List<LeafNode> leaves = new System.Collections.Generic.List<LeafNode>();
    }
}
