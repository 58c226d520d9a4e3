/*
 * A header with no series, no groups, no note and not complete, which instead carries a response
 * code set through its property.
 */
namespace Tables {
    using System.Diagnostics;

    internal partial class ChildRecord : Header {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ResponseCode responseCode;

        internal ChildRecord(ResponseCode code) : base(null, null, false, null)
        {
            this.Code = code;
        }
    }
}
