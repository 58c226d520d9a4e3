/*
 * Small immutable value types for a number with an optional unit and for a pair of coordinates.
 * All fields are readonly and are set only by the constructors.
 */
using SQLite;
namespace Geometry
{
    internal struct Measurement
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        readonly double value;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        readonly string unit;
        /// <summary>
        /// Leaves the unit null, so callers must expect a unit-less measurement.
        /// </summary>
        internal Measurement(double value)
        {
            this.value = value;
            unit = null;
        }
        internal Measurement(double value, string unit)
        {
            this.value = value;
            this.unit = unit;
        }
    }

    /// <summary>
    /// Copied by value like any struct, and it cannot change after construction.
    /// </summary>
    internal struct Vector2D
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        readonly double x;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        readonly double y;
        internal Vector2D(double x, double y)
        {
            this.x = x;
            this.y = y;
        }
    }
}
