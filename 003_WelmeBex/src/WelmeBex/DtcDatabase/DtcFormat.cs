/*
 * Two-value enum that selects between Format00 and Format04.
 */
using System.Reflection;

namespace WelmeBex.DtcDatabase;

[Obfuscation(Exclude = false)]
internal enum DtcFormat
{
    Format00,
    Format04
}
