/*
 * An AbstractItemHandler over Entities.ReferenceLabels, which it passes to the base as storage and
 * also keeps. A handler text loads once from resources, and the nested HintEntry pairs a hint text
 * with a flag.
 */
using System.Diagnostics;

namespace Validation
{
    internal class HintHandler : AbstractItemHandler
    {
        private static readonly string handlerText;

        private readonly Entities.ReferenceLabels referenceLabels;

        internal HintHandler(int[] ids, string name, Entities.ReferenceLabels labels, Domain.ais source, Tokens.AdapterOptions options)
            : base(ids, name, labels, source, options)
        {
            referenceLabels = labels;
        }

        /// <summary>
        /// Runs once before the type is first used, so handlerText is ready for every instance.
        /// </summary>
        static HintHandler()
        {
            handlerText = (string)App.Core.ResourceLookup.akjv();
        }

        private class HintEntry
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private readonly string text;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private readonly bool flag;

            internal HintEntry(string hintText, bool hintFlag)
            {
                text = hintText;
                flag = hintFlag;
            }
        }
    }
}
