/*
 * Channel options built from a code, three flags and a kind. The parameterless constructor calls
 * gvf with fixed values. The copying constructor reuses a source's code only when a source is
 * given, then always sets the flag and kind values from its own arguments.
 */
using SQLite;
namespace Diagnostics
{
    public partial class ChannelOptions
    {
        byte code;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        bool option1;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        bool option2;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        bool option3;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        lp kind;
        public ChannelOptions()
        {
            // Passes 154 and false to gvf for every instance created this way.
            gvf(154, false);
        }
        public ChannelOptions(bool first, bool second, lp kind, ChannelOptions source)
        {
            // With a null source, gvf is not called at all; only ablv, ablw and ablx are set.
            if (source != null)
            {
                gvf(source.code, source.ablu);
            }

            ablv = first;
            ablw = second;
            ablx = kind;
        }
    }
}
