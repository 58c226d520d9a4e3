/*
 * Picks the adapter's low-power timeout, with Description text naming each period, and T5Minutes
 * is 0 and so the default.
 */
using System.ComponentModel;

namespace WelmeBex.OBD2
{
    [System.Reflection.ObfuscationAttribute(Exclude = false)]
    public enum ELMLowerPowerTimeout
    {
        [Description("5 minutes")]
        T5Minutes = 0,
        [Description("20 minutes")]
        T20Minutes = 1
    }
}
