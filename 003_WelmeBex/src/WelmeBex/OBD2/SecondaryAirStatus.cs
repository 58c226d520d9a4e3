/*
 * Secondary air status values, each a distinct bit; Unknown is zero.
 */
using NineRays.Obfuscator;

namespace WelmeBex.OBD2
{
  [Obfuscate]
  public enum SecondaryAirStatus
  {
    Unknown = 0x00,
    Upstream = 0x01,
    Downstream = 0x02,
    AtmosphereOff = 0x04,
    PumpOn = 0x08,
  }
}
