/*
 * Connector pinout choices; Badged sits at 3, between C and D.
 */
using System.Reflection;

namespace WelmeBex.Enhanced.FCA.Tables;

[Obfuscation(Exclude = false)]
public enum J1962PinoutConfiguration
{
    A = 0,
    B = 1,
    C = 2,
    Badged = 3,
    D = 4
}
