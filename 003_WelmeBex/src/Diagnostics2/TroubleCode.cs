/*
 * Represents one trouble code read from a vehicle: its raw bytes, code system, code text, title,
 * description, status, related parameter, source and frame. The constructor checks only the raw
 * bytes and stores every other value as given. ToString joins the code text and the description
 * with a resource-supplied separator. A shared None instance stands for the case where there is no
 * code.
 */
namespace Diagnostics2 {
    using Diagnostics;
    using WelmeBex.Resources.General;
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;

    public partial class TroubleCode {
        public static readonly TroubleCode None;
        /// <summary>
        /// Raw code bytes. The constructor accepts only arrays of length two or three and keeps the
        /// reference it was given.
        /// </summary>
        private readonly byte[] bytes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly CodeSystem system;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string code;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string title;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string summary;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string details;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly CodeStatus status;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ParameterId parameter;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string source;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly byte frame;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool isSelected;

        internal TroubleCode(byte[] bytes, CodeSystem system, string code, string title, string description, CodeStatus status, ParameterId parameter, string source, byte frame)      {
            if (bytes == null)
            {
                throw new ArgumentNullException((string) App.Core.ResourceLookup.BytesName());
            }
            // A length such as 1 or 4 throws, with the bad length formatted into the message. The
            // None instance passes this check with its two zero bytes.
            if ((bytes.Length != 2) && (bytes.Length != 3))
            {
                throw new ArgumentException(string.Format((string) App.Core.ResourceLookup.InvalidLengthFormat(), bytes.Length));
            }
            this.bytes = bytes;
            this.system = system;
            this.code = code;
            this.title = title;
            this.Description = description;
            this.status = status;
            this.parameter = parameter;
            this.source = source;
            this.frame = frame;
        }

        public override string ToString() => 
            this.CodeText + (string) App.Core.ResourceLookup.CodeSeparator() + this.Description;

        /// <summary>
        /// None is built in the static constructor, so it exists before any instance is used. It
        /// carries CodeStatus.None, an empty parameter and frame 0.
        /// </summary>
        static TroubleCode() => 
            None = new TroubleCode(new byte[2], CodeSystem.None, Strings.NoneText, string.Empty, Strings.NoTroubleCodesText, CodeStatus.None, ParameterId.Empty, (string) App.Core.ResourceLookup.NoCodeSource(), 0);
    }
}
