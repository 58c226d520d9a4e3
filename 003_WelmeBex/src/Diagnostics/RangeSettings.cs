/*
 * Holds two ScaleRange values set once at construction. The internal constructor supplies two
 * ranges made with the parameterless ScaleRange constructor, so both start with abmh false.
 */
using SQLite;
namespace Diagnostics
{
    public partial class RangeSettings : ParameterBase
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        readonly ScaleRange first;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        readonly ScaleRange second;
        /// <summary>
        /// The references are stored as given, so the caller's ScaleRange objects are shared and
        /// not copied.
        /// </summary>
        public RangeSettings(ScaleRange first, ScaleRange second)
        {
            this.first = first;
            this.second = second;
        }

        internal RangeSettings() : this(new ScaleRange(), new ScaleRange())
        {
        }
    }
}
