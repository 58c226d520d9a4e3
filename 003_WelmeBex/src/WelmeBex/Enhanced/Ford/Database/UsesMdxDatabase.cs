/*
 * Five-valued answer, running from Yes at 0 to Unknown at 4, with Yes as its default value.
 */
using System.Diagnostics.CodeAnalysis;

namespace WelmeBex.Enhanced.Ford.Database
{
    [System.Reflection.Obfuscation(Exclude = false)]
    internal enum UsesMdxDatabase
    {
        Yes,
        No,
        Likely,
        Unlikely,
        Unknown
    }
}
