/*
 * Abstract base for table mappings. It stores identifiers, a name, a connection, rule settings and
 * an AdapterOptions resolver, and leaves the rest to subclasses: column names, origin, columns and
 * relations for a FormattedValue, readers, writers and commands for a Node and column, nullability
 * and entries. SqlTableMapping and MappingBuilder pass their own source or profile in as the
 * connection.
 */
using ac;
using Nodes;
using Diagnostics;
using Diagnostics2;
using App.Iteration;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using Data;
using Tokens;
using Packaging;

namespace Domain
{
    internal abstract class TableMapping
    {
        private readonly ConnectionBase connection;

        /// <summary>
        /// volatile makes every read see the latest write from any thread without a lock. It does
        /// not make compound updates such as increments atomic.
        /// </summary>
        private volatile int state;

        protected readonly ais ruleSettings;

        protected readonly AdapterOptions resolver;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly int[] identifiers;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string name;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ajc context;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Action<LockHandle> lockCallback;

        internal abstract string[] ColumnNames { get; }

        internal abstract Presentation Origin { get; }

        internal abstract List<RelationMember> BuildRelations(FormattedValue value, IList<ColumnMapping> columns);

        internal abstract List<ColumnMapping> GetColumns(FormattedValue value);

        internal abstract bool HasKeys(FormattedValue value);

        internal abstract SourceRule CreateReader(Node node, ColumnMapping column);

        internal abstract bool IsNullable(ColumnMapping column);

        internal abstract IList<TroubleCode> BuildCommands(Node node, ConnectionManager manager, ColumnMapping column, QueryOptions options, ConnectionHandle handle);

        internal abstract SourceRule CreateWriter(Node node, ColumnMapping column);

        /// <summary>
        /// Protected, so only subclasses implement it and can call it.
        /// </summary>
        protected abstract RegistryEntry CreateEntry(ParameterKey key);

        /// <summary>
        /// Stores every argument as given, with no null checks. The identifiers array is kept by
        /// reference.
        /// </summary>
        internal TableMapping(int[] identifiers, string name, ConnectionBase connection, ais ruleSettings, AdapterOptions resolver)
        {
            this.identifiers = identifiers;
            this.name = name;
            this.connection = connection;
            this.ruleSettings = ruleSettings;
            this.resolver = resolver;
        }

        protected class ColumnCache
        {
            /// <summary>
            /// Maps each int key to one byte. It starts empty and holds at most one byte per key.
            /// </summary>
            private readonly Dictionary<int, byte> values = new Dictionary<int, byte>();
        }
    }
}
