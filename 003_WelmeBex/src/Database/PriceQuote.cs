/*
 * Row type mapped through TableMap to TableKind.Kind03, holding an id, a MeasureUnit, a number,
 * six doubles, an hz mode, a long start and end, and a label. Interpolator takes lists of
 * PriceQuote and splits them by their MeasureUnit into sample points and labelled ranges.
 */
using System.Diagnostics;

using Analysis.Interpolation;
using Database;
using Models2;

namespace Database
{
    [TableMap(SchemaNames.TableKind.Kind03)]
    public class PriceQuote
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int id;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MeasureUnit unit;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int number;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double value1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double value2;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double value3;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double value4;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double value5;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private hz mode;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double value6;
        /// <summary>
        /// start and end are long, the same type RangeEntry keeps for a range's bounds.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long start;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long end;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string label;
    }
}
