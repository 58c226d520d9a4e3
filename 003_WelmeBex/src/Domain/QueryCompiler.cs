/*
 * Builds on ajn from a name, an aja source, an optional lock callback and AdapterOptions. It keeps
 * one PendingBatch per Presentation, and each batch gathers RegistryEntry.EntryFactory instances
 * and keeps a reference back to its owning compiler. Seven shared strings are fetched from
 * ResourceLookup once, in the static constructor, before any instance exists. The name, source and
 * options are required, while the lock callback may be null.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

using App.Iteration;
using Tokens;

namespace Domain
{
    public class QueryCompiler : ajn
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private TableDefinition definition;

        private TableMapping[] mappings;

        private readonly string name;

        private readonly aja source;

        /// <summary>
        /// No initializer, so this stays null until something assigns a dictionary.
        /// </summary>
        private Dictionary<Presentation, PendingBatch> batches;

        private readonly Action<LockHandle> lockCallback;

        private readonly AdapterOptions options;

        private bool started;

        private static readonly string text1;

        private static readonly string text2;

        private static readonly string text3;

        private static readonly string text4;

        private static readonly string text5;

        private static readonly string text6;

        private static readonly string text7;

        /// <summary>
        /// Checks name, then source, then options, so the first null among them decides which
        /// ArgumentNullException is thrown. Each exception's parameter name comes from
        /// ResourceLookup. lockCallback is stored without a check and may be null.
        /// </summary>
        public QueryCompiler(string name, aja source, Action<LockHandle> lockCallback, AdapterOptions options)
        {
            this.name = (name ?? throw new ArgumentNullException((string)App.Core.ResourceLookup.akmh()));
            this.source = (source ?? throw new ArgumentNullException((string)App.Core.ResourceLookup.akmi()));
            this.lockCallback = lockCallback;
            this.options = (options ?? throw new ArgumentNullException((string)App.Core.ResourceLookup.akmj()));
        }

        /// <summary>
        /// Runs once, before the type is first used. If any lookup throws, every later use of the
        /// type fails with TypeInitializationException.
        /// </summary>
        static QueryCompiler()
        {
            text1 = (string)App.Core.ResourceLookup.akmf();
            text2 = (string)App.Core.ResourceLookup.akjv();
            text3 = (string)App.Core.ResourceLookup.akkj();
            text4 = (string)App.Core.ResourceLookup.akkw();
            text5 = (string)App.Core.ResourceLookup.akkv();
            text6 = (string)App.Core.ResourceLookup.akgy();
            text7 = (string)App.Core.ResourceLookup.agxt();
        }

        /// <summary>
        /// One batch per Presentation. The owner reference ties the batch to the compiler that
        /// created it.
        /// </summary>
        private class PendingBatch
        {
            private readonly QueryCompiler owner;

            private readonly Presentation presentation;

            /// <summary>
            /// Starts empty for every batch.
            /// </summary>
            private readonly List<RegistryEntry.EntryFactory> factories = new List<RegistryEntry.EntryFactory>();

            internal PendingBatch(QueryCompiler owner, Presentation presentation)
            {
                this.owner = owner;
                this.presentation = presentation;
            }
        }
    }
}
