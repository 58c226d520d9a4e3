/*
 * A Domain.RelationMember tied to a ReportState and a package entry, with a command code. The two
 * constructors differ only in passing a MeasureKind or a UnitSystem to the matching base
 * constructor.
 */
using System.Diagnostics;

namespace Persistence
{
    public class ReportEvent : Domain.RelationMember
    {
        /// <summary>
        /// This is the same object the constructors pass to the base as the parent mapping, kept
        /// here with its concrete ReportState type.
        /// </summary>
        private readonly ReportState reportState;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly Catalog.Entries.PackageEntry packageEntry;

        private readonly byte commandCode;

        internal ReportEvent(string name, string shortName, string unit, int id, bool enabled, ab.Formula formula, Diagnostics.EntryLevel level, Configuration3.MeasureKind kind, App.Iteration.Measurement measurement, App.Iteration.ParameterKey key, byte code, ushort pid, ReportState state, Catalog.Entries.PackageEntry entry)
            : base(name, shortName, unit, id, enabled, formula, level, kind, measurement, key, pid, state)
        {
            commandCode = code;
            reportState = state;
            packageEntry = entry;
        }

        /// <summary>
        /// Identical to the first overload, except that the base receives a
        /// Configuration3.UnitSystem instead of a MeasureKind.
        /// </summary>
        internal ReportEvent(string name, string shortName, string unit, int id, bool enabled, ab.Formula formula, Diagnostics.EntryLevel level, Configuration3.UnitSystem unitSystem, App.Iteration.Measurement measurement, App.Iteration.ParameterKey key, byte code, ushort pid, ReportState state, Catalog.Entries.PackageEntry entry)
            : base(name, shortName, unit, id, enabled, formula, level, unitSystem, measurement, key, pid, state)
        {
            commandCode = code;
            reportState = state;
            packageEntry = entry;
        }
    }
}
