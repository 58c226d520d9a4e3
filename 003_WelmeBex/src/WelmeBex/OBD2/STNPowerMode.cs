/*
 * Selects the adapter power mode, Native (0, the default) or ELM327.
 */
namespace WelmeBex.OBD2
{
    [System.Reflection.ObfuscationAttribute(Exclude = false)]
    public enum STNPowerMode
    {
        Native = 0,
        ELM327 = 1
    }
}
