/*
 * Concrete RelationMember whose column must be a ColumnDescriptor. It forwards every argument to
 * the base constructor that takes a MeasureKind. The measurement type is written in full as
 * App.Iteration.Measurement because the Storage namespace has its own Measurement class.
 */
using Domain;

using Diagnostics;

using Configuration3;
using App.Iteration;

using ab;

namespace Storage
{
    public class RelationColumn : RelationMember
    {
        internal RelationColumn(string name, string key, string description, int index, bool enabled, Formula formula, EntryLevel level, MeasureKind kind, App.Iteration.Measurement measurement, ParameterKey parameter, ushort identifier, ColumnDescriptor column) : base(name, key, description, index, enabled, formula, level, kind, measurement, parameter, identifier, column)
        {
        }
    }
}
