/*
 * Links a parameter group to one parameter id, a name and the values read for it, all set once.
 */
namespace Diagnostics
{
    /// <summary>
    /// An entry of a parameter group
    /// </summary>
    public class GroupEntry
    {
        [System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
        private readonly ParameterGroup group;
        [System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
        private readonly ParameterId parameterId;
        [System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
        private readonly string name;
        [System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
        private readonly ParameterValue[] values;

        internal GroupEntry(ParameterGroup group, ParameterId parameterId, string name, ParameterValue[] values)
        {
            // Stores the group and the values array by reference without copying or validation, so
            // the array stays shared with the caller.
            this.group = group;
            this.parameterId = parameterId;
            this.name = name;
            this.values = values;
        }
    }
}
