/*
 * Builds an interpolator from one section and its PriceQuote rows, and the constructor fixes how
 * readings will be evaluated. A lone quote, or several with none marked Interpolated, is kept as a
 * single point and evaluated through fer. Several Interpolated quotes become SortedSamples,
 * evaluated through fes. Quotes marked Ranged also go into a RangeTable, but only when more than
 * one quote is given. unit and factor always come from the quote or samples that drive evaluate.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using App.Core;

namespace Analysis.Interpolation
{
    internal partial class Interpolator : hp
    {
        private readonly Database.Section source;
        private readonly Database.PriceQuote single;
        private readonly SortedSamples samples;
        private readonly RangeTable ranges;
        private readonly Geometry.kr evaluate;
        private readonly double factor;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly Database.MeasureUnit unit;
        public Interpolator(Database.Section section, IList<Database.PriceQuote> quotes)
        {
            source = section;
            // An empty list throws, so every built instance has at least one quote behind
            // evaluate.
            if (quotes.Count == 0)
            {
                throw new Exception((string)ResourceLookup.alzk());
            }
            // With one quote its unit is never checked: even a Ranged quote becomes the single
            // point, and no RangeTable is built.
            if (quotes.Count == 1)
            {
                single = quotes[0];
                evaluate = new Geometry.kr(fer);
                unit = single.abbe;
                factor = single.abbm;
            }
            else if (quotes.Count > 1)
            {
                // Example: units [Interpolated, Ranged, Interpolated] give two samples here and
                // one range below. Units [Ranged, Ranged] fall to the else branch with quotes[0]
                // as single, and both quotes also go into ranges.
                List<Database.PriceQuote> interpolated = quotes.Where((Database.PriceQuote x) => x.abbe == Database.MeasureUnit.Interpolated).ToList();
                if (interpolated.Count > 0)
                {
                    samples = new SortedSamples(interpolated);
                    evaluate = new Geometry.kr(fes);
                    unit = interpolated[0].abbe;
                    factor = interpolated[0].abbm;
                }
                else
                {
                    single = quotes[0];
                    evaluate = new Geometry.kr(fer);
                    unit = single.abbe;
                    factor = single.abbm;
                }
                List<Database.PriceQuote> ranged = quotes.Where((Database.PriceQuote x) => x.abbe == Database.MeasureUnit.Ranged).ToList();
                if (ranged.Count > 0)
                {
                    ranges = new RangeTable(ranged);
                }
            }
        }
        private class SortedSamples
        {
            private readonly double[] keys;
            private readonly double[] values;
            private readonly double first;
            public SortedSamples(IList<Database.PriceQuote> quotes)
            {
                // first reads abbg from quotes[0] in the order given, not from the sorted array,
                // so it need not be the smallest key.
                var sorted = quotes.OrderBy((Database.PriceQuote x) => x.abbg).ToArray();
                keys = sorted.Select((Database.PriceQuote x) => x.abbg).ToArray();
                values = sorted.Select((Database.PriceQuote x) => x.abbh).ToArray();
                first = quotes[0].abbg;
            }
        }
        private class RangeTable
        {
            private readonly List<RangeEntry> entries;
            public RangeTable(IList<Database.PriceQuote> quotes)
            {
                entries = quotes.Select((Database.PriceQuote quote) => new RangeEntry((long)quote.abbg, (long)quote.abbh, quote.abbd)).ToList();
            }
            internal class RangeEntry
            {
                private readonly long start;
                private readonly long end;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private readonly string label;
                public RangeEntry(long from, long to, string text)
                {
                    start = from;
                    end = to;
                    label = text;
                }
            }
        }
    }
}
