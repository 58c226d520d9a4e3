/*
 * Reports the AcceleratorPedalPositionF PID using the percentage decoding inherited from
 * PercentageConverter.
 */
namespace WelmeBex.OBD2.Parameters.Converters
{
    internal class AcceleratorPedalPositionFConverter : PercentageConverter
    {
        protected override PID PID => PID.SAE.AcceleratorPedalPositionF;
    }
}
