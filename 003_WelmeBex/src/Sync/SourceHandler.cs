/*
 * An AbstractItemHandler over Entities.CodeLabels, which it passes to the base as storage and also
 * keeps. A handler text is loaded once by the static constructor. The nested DisplayLabel turns a
 * possibly empty text into a shown text and a key. ItemGroup keeps label builders alongside a list
 * of items.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace Sync
{
    internal class SourceHandler : Validation.AbstractItemHandler
    {
        private static readonly string handlerText;

        private readonly Entities.CodeLabels codeLabels;

        internal SourceHandler(int[] ids, string name, Entities.CodeLabels labels, Domain.ais source, Tokens.AdapterOptions options)
            : base(ids, name, labels, source, options)
        {
            codeLabels = labels;
        }

        static SourceHandler()
        {
            handlerText = (string)App.Core.ResourceLookup.akkj();
        }

        private class DisplayLabel : Domain.aiv
        {
            private static readonly string otherKey;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private readonly string displayText;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private readonly string key;

            internal DisplayLabel(string text)
            {
                // Null or empty text falls back to the general Other text for display and to
                // otherKey as the key. Whitespace such as " " is not empty, so it is kept as given
                // for both.
                if (string.IsNullOrEmpty(text))
                {
                    displayText = WelmeBex.Resources.General.Strings.OtherText;
                    key = otherKey;
                }
                else
                {
                    displayText = text;
                    key = text;
                }
            }

            /// <summary>
            /// Runs before the first DisplayLabel is built, so otherKey is already set when the
            /// constructor reads it.
            /// </summary>
            static DisplayLabel()
            {
                otherKey = (string)App.Core.ResourceLookup.ahco();
            }
        }

        private class ItemGroup : Domain.NameList
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private readonly Analysis.Binding.LabelBuilder[] builders;

            internal ItemGroup(Analysis.Binding.LabelBuilder[] labelBuilders, List<Domain.aiv> items)
                : base(items)
            {
                builders = labelBuilders;
            }
        }
    }
}
