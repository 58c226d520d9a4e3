/*
 * Protocol codes run from 1 to 7 with no member at 0, so a default FordProtocol matches no named
 * member.
 */
using WelmeBex.Enhanced.Ford.Database;
using WelmeBex.Resources;

namespace WelmeBex.Enhanced.Ford.Tables
{
    [System.Reflection.Obfuscation(Exclude = false)]
    public enum FordProtocol : int
    {
        SCP = 1,
        ISO = 2,
        ISO_MECS = 3,
        HSCAN = 4,
        MSCAN = 5,
        HSCAN_14229 = 6,
        MSCAN_14229 = 7
    }
}
