/*
 * Selects how an info type value is represented, and Numeric is 0 and so the default.
 */
namespace WelmeBex.OBD2
{
    [System.Reflection.ObfuscationAttribute(Exclude = false)]
    public enum InfoTypeValueType
    {
        Numeric = 0,
        Ascii = 1,
        AsciiAlphanumeric = 2,
        StateEncoded = 3,
        Hex = 4
    }
}
