/*
 * Wraps an Assignment and, by its abjk kind, keeps its abjm source as a Measurement, an ItemList
 * or a Note. It throws with a distinct lookup text when the source has the wrong type. Only a
 * Measurement supplies unit, from abiy; for the other kinds unit stays at its default. At most one
 * of the three source fields is set, and a kind outside these three leaves all of them null
 * without throwing.
 */
using System;
using System.Diagnostics;

using App.Core;

namespace Analysis.Binding
{
    internal class SourceBinder : Analysis.Interpolation.hp
    {
        private readonly Models2.Assignment assignment;
        private readonly Models2.Measurement measurement;
        private readonly Models2.ItemList itemList;
        private readonly Models2.Note note;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly Database.MeasureUnit unit;
        public SourceBinder(Models2.Assignment source)
        {
            unit = default(Database.MeasureUnit);
            assignment = source;
            if (assignment.abjk == Models2.jy.Measurement)
            {
                Models2.Measurement asMeasurement = assignment.abjm as Models2.Measurement;
                if (asMeasurement != null)
                {
                    measurement = asMeasurement;
                    unit = asMeasurement.abiy;
                }
                else
                {
                    // This is the same alzf text SpanReader throws for a mismatched measurement
                    // source.
                    throw new Exception((string)ResourceLookup.alzf());
                }
            }
            else if (assignment.abjk == Models2.jy.ItemList)
            {
                Models2.ItemList asList = assignment.abjm as Models2.ItemList;
                if (asList != null)
                {
                    itemList = asList;
                }
                else
                {
                    // SpanReader also throws the alzg text, for a mismatched group source.
                    throw new Exception((string)ResourceLookup.alzg());
                }
            }
            else if (assignment.abjk == Models2.jy.Note)
            {
                Models2.Note asNote = assignment.abjm as Models2.Note;
                if (asNote != null)
                {
                    note = asNote;
                }
                else
                {
                    throw new Exception((string)ResourceLookup.alzh());
                }
            }
        }
    }
}
