/*
 * Two oxygen sensor bank layouts, with TwoBanks as 0 and therefore the default.
 */
using System.Reflection;

namespace WelmeBex.OBD2.Parameters
{
    [Obfuscation(Exclude = false)]
    internal enum OxygenSensorBankConfiguration
    {
        TwoBanks = 0,
        FourBanks = 1
    }
}
