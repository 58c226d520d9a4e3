/*
 * Unknown is -1, so default(TriStateBoolean) is False, not Unknown.
 */
namespace WelmeBex.OBD2
{
    [System.Reflection.ObfuscationAttribute(Exclude = false)]
    public enum TriStateBoolean
    {
        Unknown = -1,
        True = 1,
        False = 0
    }
}
