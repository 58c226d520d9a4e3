/*
 * Abstract RegistryEntry that ties an entry to a ColumnMapping, a ushort identifier and a
 * description. Each subclass supplies the byte Code. The two constructors differ only in passing a
 * MeasureKind or a UnitSystem to the base; after that, both store the description, key, identifier
 * and column the same way.
 */
using System.Diagnostics;

using ab;

using Diagnostics;

using Configuration3;
using App.Iteration;

namespace Domain
{
    public abstract class RelationMember : RegistryEntry
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ushort identifier;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ColumnMapping column;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string description;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string text;

        /// <summary>
        /// Each concrete subclass returns its own byte here.
        /// </summary>
        internal abstract byte Code {get;}

        /// <summary>
        /// The base constructor runs first with the shared arguments. key is stored in the
        /// inherited acrq, not in a field of this class.
        /// </summary>
        internal RelationMember(string name, string key, string description, int index, bool enabled, Formula formula, EntryLevel level, MeasureKind kind, Measurement measurement, ParameterKey parameter, ushort identifier, ColumnMapping column) : base(name, index, enabled, formula, level, kind, measurement, parameter)
        {
            this.description = description;
            acrq = key;
            this.identifier = identifier;
            this.column = column;
        }

        /// <summary>
        /// Same as the MeasureKind constructor, except the base receives a UnitSystem.
        /// </summary>
        internal RelationMember(string name, string key, string description, int index, bool enabled, Formula formula, EntryLevel level, UnitSystem units, Measurement measurement, ParameterKey parameter, ushort identifier, ColumnMapping column) : base(name, index, enabled, formula, level, units, measurement, parameter)
        {
            this.description = description;
            acrq = key;
            this.identifier = identifier;
            this.column = column;
        }
    }
}
