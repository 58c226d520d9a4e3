/*
 * Reports the AcceleratorPedalPositionE PID using the percentage decoding inherited from
 * PercentageConverter.
 */
namespace WelmeBex.OBD2.Parameters.Converters
{
    internal class AcceleratorPedalPositionEConverter : PercentageConverter
    {
        protected override PID PID => PID.SAE.AcceleratorPedalPositionE;
    }
}
