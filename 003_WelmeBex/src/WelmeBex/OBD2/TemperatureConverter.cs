/*
 * Converter base for temperatures; each subclass names the one PID used.
 */
namespace WelmeBex.OBD2
{
  internal abstract class TemperatureConverter : BaseConverter
  {
    protected abstract PID PID { get; }
  }
}
