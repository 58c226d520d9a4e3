/*
 * Defines package manifest data, a named record and an abstract formatted value. PackageManifest
 * and its nested ManifestKeys fill their strings from App.Core.ResourceLookup in static
 * constructors, so each lookup runs once per type, on first use. FormattedValue keeps a code,
 * title, detail and note given at construction. Its ToString picks one of two resource format
 * strings depending on whether a note is present.
 */
using SQLite;
namespace Packaging
{
    public class PackageManifest
    {
        /// <summary>
        /// A const is copied into each calling assembly at compile time, so changing it also means
        /// rebuilding those callers.
        /// </summary>
        public const string ManifestFileName = "manifest.xml";
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        string id;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        string version;
        string title;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        string description;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        string category;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        int[] codes;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        string source;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        string notes;
        /// <summary>
        /// Both defaults are set once by the static constructor below and cannot be reassigned
        /// afterwards.
        /// </summary>
        static readonly string defaultCategory;
        static readonly string defaultSource;
        public PackageManifest()
        {
        }
        /// <summary>
        /// Runs once, before the first instance or static member of PackageManifest is used. The
        /// nested ManifestKeys class has its own static constructor and is not loaded here.
        /// </summary>
        static PackageManifest()
        {
            defaultCategory = (string)App.Core.ResourceLookup.aluo();
            defaultSource = (string)App.Core.ResourceLookup.alup();
        }
        /// <summary>
        /// Touching any one KeyNN runs the static constructor, which loads all ten strings
        /// together.
        /// </summary>
        static class ManifestKeys
        {
            internal static readonly string Key01;
            internal static readonly string Key02;
            internal static readonly string Key03;
            internal static readonly string Key04;
            internal static readonly string Key05;
            internal static readonly string Key06;
            internal static readonly string Key07;
            internal static readonly string Key08;
            internal static readonly string Key09;
            internal static readonly string Key10;
            static ManifestKeys()
            {
                Key01 = (string)App.Core.ResourceLookup.agzk();
                Key02 = (string)App.Core.ResourceLookup.agzl();
                Key03 = (string)App.Core.ResourceLookup.ajev();
                Key04 = (string)App.Core.ResourceLookup.ajew();
                Key05 = (string)App.Core.ResourceLookup.ajex();
                Key06 = (string)App.Core.ResourceLookup.agzm();
                Key07 = (string)App.Core.ResourceLookup.ajey();
                Key08 = (string)App.Core.ResourceLookup.ajez();
                Key09 = (string)App.Core.ResourceLookup.ajfa();
                Key10 = (string)App.Core.ResourceLookup.ajfb();
            }
        }
    }
    /// <summary>
    /// Keeps a name that is fixed at construction because the field is readonly.
    /// </summary>
    public class NamedItem : RecordBase
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        readonly string name;
        public NamedItem(string name)
        {
            this.name = name;
        }
    }
    internal abstract partial class FormattedValue
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        readonly int code;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        readonly string title;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        readonly string detail;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        string note;
        /// <summary>
        /// The note is passed through abla, which ToString later tests to choose its format.
        /// </summary>
        protected FormattedValue(int code, string title, string detail, string note)
        {
            this.code = code;
            this.title = title;
            this.detail = detail;
            abla = note;
        }
        /// <summary>
        /// With a note, four values fill the alum format; otherwise three values fill the alun
        /// format. For example, a note of "" takes the three-value branch, the same as null.
        /// </summary>
        public override string ToString()
        {
            if (!string.IsNullOrEmpty(abla))
            {
                return string.Format((string)App.Core.ResourceLookup.alum(), new object[] { abkx, abky, abkz, abla });
            }

            return string.Format((string)App.Core.ResourceLookup.alun(), abkx, abky, abkz);
        }
    }
}
