/*
 * Trouble code families as in OBD-II codes, with None as the zero default.
 */
using NineRays.Obfuscator;

namespace WelmeBex.OBD2
{
  [Obfuscate]
  public enum TroubleCodeType
  {
    None = 0,
    PowerTrain,
    Body,
    Chassis,
    Network
  }
}
