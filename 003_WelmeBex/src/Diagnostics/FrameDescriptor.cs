/*
 * Describes one frame by a parameter id, a trouble code, reading groups, a status list and a frame
 * number, all fixed at construction.
 */
using Diagnostics2;
using Readings;

namespace Diagnostics
{
    /// <summary>
    /// Describes a frame.
    /// </summary>
    public class FrameDescriptor
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly ParameterId parameterId;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly TroubleCode troubleCode;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly ReadingGroupList readingGroups;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly StatusList statusList;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly byte frameNumber;

        public FrameDescriptor(ParameterId parameterId, TroubleCode troubleCode, ReadingGroupList readingGroups, StatusList statusList, byte frameNumber = 0)
        {
            // Stores the arguments without copying or null checks, so the lists stay shared with
            // the caller and later changes to them show here. frameNumber is 0 when omitted.
            this.parameterId = parameterId;
            this.troubleCode = troubleCode;
            this.readingGroups = readingGroups;
            this.statusList = statusList;
            this.frameNumber = frameNumber;
        }
    }
}
