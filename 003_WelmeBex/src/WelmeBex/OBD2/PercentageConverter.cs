/*
 * Converter base for percentage values; each subclass names a single PID.
 */
namespace WelmeBex.OBD2
{
  internal abstract class PercentageConverter : BaseConverter
  {
    protected abstract PID PID { get; }
  }
}
