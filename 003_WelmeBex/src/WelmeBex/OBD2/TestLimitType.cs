/*
 * Marks a test limit as Minimum (0) or Maximum (1), each labeled through a general resource key.
 */
using WelmeBex.Resources.General;

namespace WelmeBex.OBD2
{
    [System.Reflection.ObfuscationAttribute(ApplyToMembers = false, Exclude = false)]
    public enum TestLimitType
    {
        [GeneralResourcefulDescription(StringsKeys.Minimum)]
        Minimum = 0,
        [GeneralResourcefulDescription(StringsKeys.Maximum)]
        Maximum = 1
    }
}
