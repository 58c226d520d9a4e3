/*
 * Named group of parameter definitions with a group number, a sort order and a selection flag.
 */
namespace Diagnostics
{
    /// <summary>
    /// A group of parameter definitions.
    /// </summary>
    public class ParameterGroup
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly int order;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly string name;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly int groupNumber;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly ParameterDefinition[] parameters;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool isSelected;

        internal ParameterGroup(string name, int groupNumber, int order, params ParameterDefinition[] parameters)
        {
            // Definitions can be passed one by one or as an array, and the array is kept without
            // copying. isSelected is not set here, starts false, and is the only field that can
            // change later.
            this.name = name;
            this.groupNumber = groupNumber;
            this.order = order;
            this.parameters = parameters;
        }
    }
}
