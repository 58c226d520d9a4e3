/*
 * Describes a parameter by name, start byte, byte count, unit, measure kind, factor and offset,
 * all fixed at construction.
 */
using Configuration3;

namespace Diagnostics
{
    /// <summary>
    /// Definition of a parameter.
    /// </summary>
    public class ParameterDefinition
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly string name;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly int startByte;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly MeasurementUnit unit;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly MeasureKind kind;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly int byteCount;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly double factor;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly double offset;

        /// <summary>
        /// Short form for plain parameters that fills in MeasureKind.None, a factor of 1 and an
        /// offset of 0.
        /// </summary>
        internal ParameterDefinition(string name, int startByte, int byteCount, MeasurementUnit unit)
            : this(name, startByte, byteCount, unit, MeasureKind.None, 1d, 0d)
        {
        }

        internal ParameterDefinition(string name, int startByte, int byteCount, MeasurementUnit unit, MeasureKind kind, double factor, double offset)
        {
            // Values are stored without validation, so start byte, byte count and factor may be
            // zero or negative, and any range check belongs to the caller.
            this.name = name;
            this.startByte = startByte;
            this.byteCount = byteCount;
            this.unit = unit;
            this.kind = kind;
            this.factor = factor;
            this.offset = offset;
        }
    }
}
