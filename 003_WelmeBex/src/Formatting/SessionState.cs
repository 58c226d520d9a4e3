/*
 * Holds per-session state as a Domain.ColumnMapping that also implements Domain.ajp. It keeps a
 * parameter id, three flags, a current section record, an array of section records and a
 * descriptor kind of type Descriptors.fq.
 */
using System.Diagnostics;

namespace Formatting
{
    public class SessionState : Domain.ColumnMapping, Domain.ajp
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Diagnostics.ParameterId parameterId;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool firstFlag;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool secondFlag;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Descriptors.SectionRecord section;

        private Descriptors.SectionRecord[] sections;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool thirdFlag;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Descriptors.fq descriptorKind;
    }
}
