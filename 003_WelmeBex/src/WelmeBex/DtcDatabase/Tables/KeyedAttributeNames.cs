/*
 * Holds twelve static string fields alongside a nested Key enum. The enum's members carry the same
 * names in the same order, so each key lines up with one attribute-name field by name.
 */
using System.Reflection;

namespace WelmeBex.DtcDatabase.Tables;

internal static class KeyedAttributeNames
{
    private static readonly string Dtc;
    private static readonly string Id;
    private static readonly string Code;
    private static readonly string Description00Id;
    private static readonly string Description04Id;
    private static readonly string DtcDescription;
    private static readonly string FtbDescription;
    private static readonly string Description;
    private static readonly string FailureType;
    private static readonly string Value;
    private static readonly string DescriptionId;
    private static readonly string DtcId;

    /// <summary>
    /// Each member matches the string field of the same name above, so adding or reordering one
    /// list means changing the other as well.
    /// </summary>
    [Obfuscation(Exclude = false)]
    internal enum Key
    {
        Dtc,
        Id,
        Code,
        Description00Id,
        Description04Id,
        DtcDescription,
        FtbDescription,
        Description,
        FailureType,
        Value,
        DescriptionId,
        DtcId,
    }
}
