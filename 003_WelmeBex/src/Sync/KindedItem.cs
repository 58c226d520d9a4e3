/*
 * A Domain.RelationMember with a command code, whose unit is always the resource text in unitText
 * rather than a value from the caller. The two constructors differ only in passing a MeasureKind
 * or a UnitSystem to the base.
 */
using System.Diagnostics;

namespace Sync
{
    internal class KindedItem : Domain.RelationMember
    {
        private static readonly string unitText;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly byte commandCode;

        /// <summary>
        /// unitText is read here while the base arguments are built. The static constructor has
        /// already run by then, so the base gets the loaded text, not null.
        /// </summary>
        internal KindedItem(string name, string shortName, int id, bool enabled, ab.Formula formula, Diagnostics.EntryLevel level, Configuration3.MeasureKind kind, App.Iteration.Measurement measurement, App.Iteration.ParameterKey key, ushort pid, Domain.ColumnMapping parent, byte code)
            : base(name, shortName, unitText, id, enabled, formula, level, kind, measurement, key, pid, parent)
        {
            commandCode = code;
        }

        internal KindedItem(string name, string shortName, int id, bool enabled, ab.Formula formula, Diagnostics.EntryLevel level, Configuration3.UnitSystem unitSystem, App.Iteration.Measurement measurement, App.Iteration.ParameterKey key, ushort pid, Domain.ColumnMapping parent, byte code)
            : base(name, shortName, unitText, id, enabled, formula, level, unitSystem, measurement, key, pid, parent)
        {
            commandCode = code;
        }

        static KindedItem()
        {
            unitText = (string)App.Core.ResourceLookup.akkj();
        }
    }
}
