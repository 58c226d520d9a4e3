/*
 * A diagnostic message with a code, a source, a text, a count and an active flag, plus the code
 * already formatted for display.
 */
using App.Core;

namespace Diagnostics
{
    /// <summary>
    /// A diagnostic message
    /// </summary>
    public partial class DiagnosticMessage
    {
        private readonly int code;
        private readonly bool isActive;
        [System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
        private readonly ParameterId parameterId;
        [System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
        private readonly string source;
        [System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
        private readonly string codeText;
        [System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
        private readonly string message;
        [System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
        private readonly int count;

        private DiagnosticMessage(ParameterId parameterId, string source, int code, string message, int count, bool isActive)
        {
            // The constructor is private, so messages are created only by members of this class.
            // The code text is formatted once here from the resource code format.
            this.parameterId = parameterId;
            this.source = source;
            this.code = code;
            this.codeText = string.Format((string)ResourceLookup.GetCodeFormat(), code);
            this.message = message;
            this.count = count;
            this.isActive = isActive;
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String"/> that represents this instance.</returns>
        public override string ToString()
        {
            // A non-empty Source gives the format with source, code text and text. A null or empty
            // Source falls back to the format with only the code text and text.
            if (!string.IsNullOrEmpty(this.Source))
            {
                return string.Format((string)ResourceLookup.GetMessageWithSourceFormat(), this.Source, this.CodeText, this.Text);
            }
            else
            {
                return string.Format((string)ResourceLookup.GetMessageFormat(), this.CodeText, this.Text);
            }
        }
    }
}
