/*
 * Oxygen sensor layout choice between two and four banks; TwoBanks is the default.
 */
using NineRays.Obfuscator;

namespace WelmeBex.OBD2
{
  [Obfuscate]
  internal enum OxygenSensorBankConfiguration
  {
    TwoBanks,
    FourBanks
  }
}
