/*
 * Powertrain trouble code subsystem groups, explicitly numbered 0 to 6, with AirAndFuelMetering as
 * the default.
 */
using NineRays.Obfuscator;

namespace WelmeBex.OBD2
{
  [Obfuscate]
  public enum PowerTrainCodeComponent
  {
    AirAndFuelMetering= 0,
    IgnitionSystem = 1,
    AdditionalEmissionControl = 2,
    SpeedAndIdleRegulation = 3,
    ComputerOutputCircuit = 4,
    Transmission = 5,
    ControlModules = 6
  }
}
