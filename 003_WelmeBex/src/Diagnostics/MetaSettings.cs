/*
 * Owns one IntervalInfo and one WindowInfo, created by field initializers. The readonly fields
 * mean the same two objects stay attached for the instance's whole life.
 */
using SQLite;
namespace Diagnostics
{
    public partial class MetaSettings : ParameterBase
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        readonly IntervalInfo interval = new IntervalInfo();
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        readonly WindowInfo window = new WindowInfo();
    }
}
