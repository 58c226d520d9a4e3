/*
 * A Domain.RelationMember tied to a PendingBatch and a source App.Data2.Product, with a command
 * code. The two constructors differ only in passing a MeasureKind or a UnitSystem to the base.
 */
using System.Diagnostics;

namespace Networking
{
    public class LeveledItem : Domain.RelationMember
    {
        private readonly byte commandCode;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly App.Data2.Product sourceProduct;

        /// <summary>
        /// The batch becomes the base's parent mapping; only the code and the product are stored
        /// here.
        /// </summary>
        internal LeveledItem(string name, string shortName, string unit, int id, bool enabled, ab.Formula formula, Diagnostics.EntryLevel level, Configuration3.MeasureKind kind, App.Iteration.Measurement measurement, App.Iteration.ParameterKey key, byte code, ushort pid, PendingBatch batch, App.Data2.Product product)
            : base(name, shortName, unit, id, enabled, formula, level, kind, measurement, key, pid, batch)
        {
            commandCode = code;
            sourceProduct = product;
        }

        /// <summary>
        /// Same as the first overload, but the base receives a Configuration3.UnitSystem.
        /// </summary>
        internal LeveledItem(string name, string shortName, string unit, int id, bool enabled, ab.Formula formula, Diagnostics.EntryLevel level, Configuration3.UnitSystem unitSystem, App.Iteration.Measurement measurement, App.Iteration.ParameterKey key, byte code, ushort pid, PendingBatch batch, App.Data2.Product product)
            : base(name, shortName, unit, id, enabled, formula, level, unitSystem, measurement, key, pid, batch)
        {
            commandCode = code;
            sourceProduct = product;
        }
    }
}
