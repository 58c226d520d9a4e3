/*
 * Source categories for PIDs, explicitly numbered from 1, so a zero default matches no member.
 */
using NineRays.Obfuscator;

namespace WelmeBex.OBD2
{
  [Obfuscate]
  public enum PIDType
  {
    SAE = 1,
    Auxiliary = 2,
    Calculated = 3,
    AdvancedUser = 4,
    External = 5,
    Plugin = 6,
    FordEnhanced = 7,
    MazdaEnhanced = 8,
    ToyotaEnhanced = 9,
    Gps = 10,
    Fuel = 11,
    Sensor = 12,
    Trip = 13,
    NissanEnhanced = 14
  }
}
