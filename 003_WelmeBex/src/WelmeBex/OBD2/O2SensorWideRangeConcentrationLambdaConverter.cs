/*
 * Converter base whose subclasses supply a support PID plus concentration and lambda PID arrays.
 */
namespace WelmeBex.OBD2
{
  internal abstract class O2SensorWideRangeConcentrationLambdaConverter : BaseConverter
  {
    protected abstract PID SupportedPid { get; }
    protected abstract PID[] ConcentrationPids { get; }
    protected abstract PID[] LambdaPids { get; }
  }
}
