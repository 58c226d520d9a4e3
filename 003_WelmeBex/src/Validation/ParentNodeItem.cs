/*
 * A Domain.RelationMember carrying presentation info and a position. The two constructors differ
 * only in passing a MeasureKind or a UnitSystem to the matching base constructor, and both keep
 * the presentation.
 */
using System.Diagnostics;

namespace Validation
{
    public class ParentNodeItem : Domain.RelationMember
    {
        private readonly App.Iteration.Presentation presentationInfo;

        /// <summary>
        /// No constructor sets this, so it starts at 0.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int position;

        /// <summary>
        /// The parent mapping goes to the base unchanged; only the presentation is stored here.
        /// </summary>
        internal ParentNodeItem(string name, string shortName, string unit, int id, bool enabled, ab.Formula formula, Diagnostics.EntryLevel level, Configuration3.MeasureKind kind, App.Iteration.Measurement measurement, App.Iteration.ParameterKey key, ushort pid, Domain.ColumnMapping parent, App.Iteration.Presentation presentation)
            : base(name, shortName, unit, id, enabled, formula, level, kind, measurement, key, pid, parent)
        {
            presentationInfo = presentation;
        }

        internal ParentNodeItem(string name, string shortName, string unit, int id, bool enabled, ab.Formula formula, Diagnostics.EntryLevel level, Configuration3.UnitSystem unitSystem, App.Iteration.Measurement measurement, App.Iteration.ParameterKey key, ushort pid, Domain.ColumnMapping parent, App.Iteration.Presentation presentation)
            : base(name, shortName, unit, id, enabled, formula, level, unitSystem, measurement, key, pid, parent)
        {
            presentationInfo = presentation;
        }
    }
}
