/*
 * Trouble code status kinds, with None at zero as the default.
 */
using NineRays.Obfuscator;

namespace WelmeBex.OBD2
{
  [Obfuscate]
  public enum TroubleCodeStatus
  {
    None = 0,
    Stored,
    Pending,
    Permanent,
    Historical,
  }
}
