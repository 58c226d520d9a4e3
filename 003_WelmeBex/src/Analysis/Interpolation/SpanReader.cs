/*
 * Wraps a Report and, by its abgh kind, keeps its abgj source as either a Measurement, whose abfr
 * becomes unit, or a Group. A source of the wrong type throws, and any other kind keeps neither.
 * span counts the positions from abgb to abgc inclusive, after both pass through gss.
 */
using System;
using System.Diagnostics;

using App.Core;

namespace Analysis.Interpolation
{
    internal class SpanReader : hp
    {
        private readonly Database.Report report;
        private readonly Database.Measurement measurement;
        private readonly Database.Group group;
        private readonly int span;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly Database.MeasureUnit unit;
        public SpanReader(Database.Report source)
        {
            unit = default(Database.MeasureUnit);
            report = source;
            int first, last;
            if (report.abgh == Database.iu.Measurement)
            {
                Database.Measurement asMeasurement = report.abgj as Database.Measurement;
                if (asMeasurement != null)
                {
                    measurement = asMeasurement;
                    unit = asMeasurement.abfr;
                }
                else
                {
                    throw new Exception((string)ResourceLookup.alzf());
                }
            }
            else if (report.abgh == Database.iu.Group)
            {
                Database.Group asGroup = report.abgj as Database.Group;
                if (asGroup != null)
                {
                    group = asGroup;
                }
                else
                {
                    throw new Exception((string)ResourceLookup.alzg());
                }
            }
            first = Geometry.FloatCompare.gss(report.abgb);
            last = Geometry.FloatCompare.gss(report.abgc);
            // The +1 makes both ends count: first 3 and last 7 give 5, equal ends give 1, and last
            // below first gives zero or less.
            span = last - first + 1;
        }
    }
}
