/*
 * Reports the AcceleratorPedalPositionD PID using the percentage decoding inherited from
 * PercentageConverter.
 */
namespace WelmeBex.OBD2.Parameters.Converters
{
    internal class AcceleratorPedalPositionDConverter : PercentageConverter
    {
        protected override PID PID => PID.SAE.AcceleratorPedalPositionD;
    }
}
