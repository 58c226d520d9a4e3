/*
 * Converter base whose subclasses supply two PIDs, named PID and PID2.
 */
namespace WelmeBex.OBD2
{
  internal abstract class SecondaryOxygenSensorConverter : BaseConverter
  {
    protected abstract PID PID { get; }
    protected abstract PID PID2 { get; }
  }
}
