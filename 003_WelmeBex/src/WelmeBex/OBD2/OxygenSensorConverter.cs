/*
 * Converter base whose subclasses name the voltage PID and the fuel trim PID.
 */
namespace WelmeBex.OBD2
{
  internal abstract class OxygenSensorConverter : BaseConverter
  {
    protected abstract PID PIDVolts { get; }
    protected abstract PID PIDTrim { get; }
  }
}
