/*
 * Secondary air states as the single bits 1, 2, 4 and 8, with Unknown as 0.
 */
using System.Reflection;

namespace WelmeBex.OBD2.Parameters
{
    [Obfuscation(Exclude = false, ApplyToMembers = false)]
    public enum SecondaryAirStatus
    {
        Unknown = 0,

        Upstream = 1,

        Downstream = 2,

        AtmosphereOff = 4,

        PumpOn = 8
    }
}
