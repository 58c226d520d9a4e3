/*
 * Describes one key of a table: its name, the owning TableDefinition, the TableMapping and
 * FormattedValue it belongs to, and its columns sorted by adjk. Keys order among themselves
 * through CompareTo, which puts a key whose adkq has any element satisfying ngp ahead of others.
 * ToString returns adld. The nested ColumnVisitor pairs one mapping and column with a ModeBase.
 */
using Nodes;

using Packaging;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Model;

namespace Domain
{
    public partial class KeyMapping : IComparable<KeyMapping>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int order;

        private readonly TableMapping mapping;

        private readonly FormattedValue formattedValue;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string name;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<ColumnMapping> columns;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly TableDefinition definition;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Node node;

        internal KeyMapping(FormattedValue value, List<ColumnMapping> columnList, TableDefinition owner, TableMapping tableMapping, string keyName)
        {
            formattedValue = value;
            // Builds a new sorted list, so the caller's list is left untouched and its later
            // changes don't affect this key. OrderBy is stable, so columns with equal adjk keep
            // their given order. A null columnList throws ArgumentNullException.
            columns = columnList.OrderBy((ColumnMapping column) => column.adjk).ToList();
            definition = owner;
            mapping = tableMapping;
            name = keyName;
        }

        /// <summary>
        /// Tests this key first: if any adkq element satisfies ngp the result is -1, or 0 when other
        /// matches too. Otherwise other is read, giving 1 if one of its adkq elements matches and 0
        /// if neither key matches.
        /// </summary>
        public int CompareTo(KeyMapping other)
        {
            if (adkq.Any(ngp))
                return other.adkq.Any(ngp) ? 0 : -1;
            else if (other.adkq.Any(ngp))
                return 1;
            else
                return 0;
        }

        public override string ToString() => adld;

        /// <summary>
        /// Holds a mapping, a column and a ModeBase, all fixed at construction.
        /// </summary>
        private class ColumnVisitor : alt
        {
            private readonly TableMapping mapping;

            private readonly ColumnMapping column;

            private readonly ModeBase mode;

            internal ColumnVisitor(TableMapping mapping, ColumnMapping column, ModeBase mode)
            {
                this.mapping = mapping;
                this.column = column;
                this.mode = mode;
            }
        }
    }
}
