/*
 * ISO baud rate choices; Default is zero, the enum's default value.
 */
using NineRays.Obfuscator;

namespace WelmeBex.OBD2
{
  [Obfuscate]
  internal enum ISOBaudRate
  {
    Default = 0,
    Rate4800,
    Rate9600
  }
}
