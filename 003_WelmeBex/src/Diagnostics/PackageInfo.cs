/*
 * Package details: an id, version, title, description, source, category, notes, a flag and a
 * DiagnosticLog. The private parameterless constructor leaves every member at its default, and
 * only code inside PackageInfo can call it. The public constructor writes its nine arguments, in
 * order, to abnv through abod. The nested PackageKeys class loads ten resource strings in its own
 * static constructor, the first time any key is read, separately from PackageInfo itself.
 */
using SQLite;
namespace Diagnostics
{
    public partial class PackageInfo
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        string id;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        string version;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        string title;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        string description;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        string source;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        string category;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        string notes;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        bool flag;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        Model.DiagnosticLog log;
        PackageInfo()
        {
        }
        /// <summary>
        /// The arguments are assigned in parameter order to abnv, abnw, abnx, abny, abnz, aboa,
        /// abob, aboc and abod.
        /// </summary>
        public PackageInfo(string id, string version, string title, string description, string source, string category, string notes, bool flag, Model.DiagnosticLog log)
        {
            abnv = id;
            abnw = version;
            abnx = title;
            abny = description;
            abnz = source;
            aboa = category;
            abob = notes;
            aboc = flag;
            abod = log;
        }
        /// <summary>
        /// Reading any one key triggers loading all ten together, and each key is readonly after
        /// that.
        /// </summary>
        static class PackageKeys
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
            static PackageKeys()
            {
                Key01 = (string)App.Core.ResourceLookup.ajel();
                Key02 = (string)App.Core.ResourceLookup.ajem();
                Key03 = (string)App.Core.ResourceLookup.ajen();
                Key04 = (string)App.Core.ResourceLookup.ajeo();
                Key05 = (string)App.Core.ResourceLookup.ajep();
                Key06 = (string)App.Core.ResourceLookup.ajeq();
                Key07 = (string)App.Core.ResourceLookup.ajer();
                Key08 = (string)App.Core.ResourceLookup.ajes();
                Key09 = (string)App.Core.ResourceLookup.ajet();
                Key10 = (string)App.Core.ResourceLookup.ajeu();
            }
        }
    }
}
