/*
 * A Domain.TableMapping whose constructor forwards its ids, name, text resource, source and
 * adapter options to the base, and also keeps the text resource. Two localized texts are loaded
 * once by the static constructor. Nested types model a context item that wraps a package entry and
 * a named group of such items. They also cover a holder for one options flag and a configuration
 * error whose message comes from a resource format string.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Persistence
{
    internal class ResponseHandler : Domain.TableMapping
    {
        private static readonly string firstText;

        private static readonly string secondText;

        private readonly Text.Resources.TextResource textResource;

        internal ResponseHandler(int[] ids, string name, Text.Resources.TextResource resource, Domain.ais source, Tokens.AdapterOptions options)
            : base(ids, name, resource, source, options)
        {
            textResource = resource;
        }

        /// <summary>
        /// Runs once before the type is first used, so both texts are set before any instance
        /// exists.
        /// </summary>
        static ResponseHandler()
        {
            firstText = (string)App.Core.ResourceLookup.agxt();
            secondText = (string)App.Core.ResourceLookup.akkl();
        }

        private class ContextItem : Domain.aiv
        {
            private readonly Catalog.Entries.PackageEntry packageEntry;

            internal ContextItem(Catalog.Entries.PackageEntry entry)
            {
                packageEntry = entry;
            }
        }

        private class ContextGroup : Domain.NameList
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private readonly string groupName;

            internal ContextGroup(string name, List<Domain.aiv> items)
                : base(items)
            {
                groupName = name;
            }
        }

        private class OptionsHolder
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private bool enabled;
        }

        private class ConfigurationException : Exception
        {
            internal ConfigurationException(Catalog.Entries.cw entry)
                : base(string.Format((string)App.Core.ResourceLookup.ahcn(), (object)entry))
            {
            }
        }
    }
}
