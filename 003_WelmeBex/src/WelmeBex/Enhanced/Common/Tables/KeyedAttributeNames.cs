/*
 * Pairs four static string fields with the four members of the nested Key enum, by name and in the
 * same order.
 */
using System.Reflection;

namespace WelmeBex.Enhanced.Common.Tables;

internal class KeyedAttributeNames
{
    private static readonly string DatabaseVersion;
    private static readonly string Id;
    private static readonly string Major;
    private static readonly string Minor;

    [Obfuscation(Exclude = false)]
    internal enum Key
    {
        DatabaseVersion,
        Id,
        Major,
        Minor,
    }
}
