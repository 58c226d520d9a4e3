namespace WelmeBex.OBD2
{
    internal class MassAirFlowRateConverter : BaseConverter
    {
        /// <summary>
        /// A raw count of 100 scales to 1.0.
        /// </summary>
        internal static double ScaleFactor = 0.01;
    }
}
