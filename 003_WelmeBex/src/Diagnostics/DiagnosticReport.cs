/*
 * A report made of a section, its messages and its group entries.
 */
using System.Collections.Generic;


namespace Diagnostics
{
    /// <summary>
    /// A diagnostic report
    /// </summary>
    public class DiagnosticReport
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly ReportSection section;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly MessageCollection messages;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly GroupList groups;

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagnosticReport"/> class.
        /// </summary>
        /// <param name="section">The report section.</param>
        /// <param name="messages">The messages.</param>
        /// <param name="groups">The groups.</param>
        public DiagnosticReport(ReportSection section, MessageCollection messages, GroupList groups)
        {
            this.section = section;
            // Null messages or groups are replaced by empty collections, so these two fields are
            // never null, while section is stored as given and may be null.
            this.messages = messages ?? new MessageCollection(new List<DiagnosticMessage>(0));
            this.groups = groups ?? new GroupList(new List<GroupEntry>(0));
        }
    }
}
