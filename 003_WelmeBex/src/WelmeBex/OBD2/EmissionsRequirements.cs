/*
 * Emissions standards keyed by the numeric codes 14 to 16; each Description attribute gives the
 * display text.
 */
using System.ComponentModel;

namespace WelmeBex.OBD2
{
    [NineRays.Obfuscator.Obfuscate]
    public enum EmissionsRequirements
    {
        [Description("EURO IV B1")]
        EUROIVB1 = 14,

        [Description("EURO V B2")]
        EUROVB2 = 15,

        [Description("EURO C")]
        EUROC = 16
    }
}
