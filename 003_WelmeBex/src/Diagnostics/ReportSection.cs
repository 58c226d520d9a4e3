/*
 * A report section with a title and two lists of choice items, each holding at least one item.
 */
using System.Collections.Generic;
using WelmeBex.Resources.General;

namespace Diagnostics
{
    /// <summary>
    /// A section of a report
    /// </summary>
    public class ReportSection
    {
        private static readonly string EmptyDescription = string.Empty;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly string title;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly List<ChoiceItem> firstItems;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly List<ChoiceItem> secondItems;

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportSection"/> class.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="firstItems">The first items.</param>
        /// <param name="secondItems">The second items.</param>
        public ReportSection(string title, List<ChoiceItem> firstItems, List<ChoiceItem> secondItems)
        {
            // A null or empty list becomes a one-item list holding a placeholder with a null id,
            // an empty description and the not-available text.
            if (firstItems == null || firstItems.Count == 0)
            {
                firstItems = new List<ChoiceItem>(1) { new ChoiceItem(null, EmptyDescription, Strings.NotAvailableText) };
            }

            if (secondItems == null || secondItems.Count == 0)
            {
                secondItems = new List<ChoiceItem>(1) { new ChoiceItem(null, EmptyDescription, Strings.NotAvailableText) };
            }

            // Non-empty lists are kept by reference, replaced ones are new lists owned by this
            // section, and the title is stored without checks.
            this.title = title;
            this.firstItems = firstItems;
            this.secondItems = secondItems;
        }
    }
}
