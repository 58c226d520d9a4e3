/*
 * Storage's own Measurement: a Formula built from a PayloadSnapshot. It also holds a
 * RelationColumn and a minimum and maximum, which start at 0.
 */
using System.Diagnostics;

using ab;
using Transfers;

namespace Storage
{
    internal class Measurement : Formula
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private RelationColumn column;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double minimum;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double maximum;

        private readonly PayloadSnapshot snapshot;

        /// <summary>
        /// snapshot.aavh is read for the base call before this body runs, so a null snapshot throws
        /// NullReferenceException.
        /// </summary>
        internal Measurement(PayloadSnapshot snapshot) : base(snapshot.aavh)
        {
            this.snapshot = snapshot;
        }
    }
}
