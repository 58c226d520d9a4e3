/*
 * Settings tied to an aio source: an enabled flag, a name, and first and last RowBase rows. The
 * constructor sets only the source, which is readonly and cannot change afterwards. The other
 * fields start as false or null.
 */
using System.Diagnostics;

using Persistence2;

namespace Domain
{
    public class MappingSettings
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool enabled;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string name;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly aio source;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private RowBase firstRow;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private RowBase lastRow;

        internal MappingSettings(aio source)
        {
            this.source = source;
        }
    }
}
