namespace WelmeBex.OBD2.Parameters
{
    /// <summary>
    /// Battery power reading that keeps the last battery voltage; it stays null until one has been
    /// seen.
    /// </summary>
    public class HybridEVBatteryPowerCalculatedPID : CalculatedPID
    {
        private double? lastBatteryVoltage;
    }
}
