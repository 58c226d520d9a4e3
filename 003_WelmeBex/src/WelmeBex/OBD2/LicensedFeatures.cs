/*
 * A Flags set of licensed features, where both together are 3 and 0 has no name.
 */
using System;

namespace WelmeBex.OBD2
{
    [Flags]
    [System.Reflection.ObfuscationAttribute(Exclude = false)]
    public enum LicensedFeatures
    {
        AdvancedUserPids = 1,
        CalculatedPids = 2
    }
}
