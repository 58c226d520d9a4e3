/*
 * Holds a fault code number, its description and an active flag, none of which change after
 * construction.
 */
namespace Diagnostics
{
    /// <summary>
    /// A fault code.
    /// </summary>
    public partial class FaultCode
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly int number;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly string description;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly bool isActive;

        /// <summary>
        /// Without an explicit flag, the fault is created as active.
        /// </summary>
        public FaultCode(int number, string description)
            : this(number, description, true)
        {
        }

        public FaultCode(int number, string description, bool isActive)
        {
            this.number = number;
            this.description = description;
            this.isActive = isActive;
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String"/> that represents this instance.</returns>
        public override string ToString()
        {
            // Text output comes from DisplayText, so anything that prints a fault shows the same
            // text as that property.
            return this.DisplayText;
        }
    }
}
