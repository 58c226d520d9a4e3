using WelmeBex.OBD2.Units;

namespace WelmeBex.OBD2.Parameters
{
    /// <summary>
    /// The program's PIDs looked up by the name a log stores them under.
    /// </summary>
    public static class PIDs
    {
        public static PID EngineRPM => PID.SAE.EngineRPM;

        /// <summary>
        /// The SAE, calculated, fuel, system, hybrid or GPS PID of the name; null for none.
        /// </summary>
        public static PID PIDForName(string name) =>
            PID.SAE.All.Cast<PID>().Concat(PID.Calculated.All).Concat(PID.Fuel).Concat(PID.System).Concat(PID.HybridEV)
                .Append(PID.GPSLatitude).Append(PID.GPSLongitude).FirstOrDefault(pid => pid.Name == name);
    }

    public abstract partial class PID
    {
        /// <summary>
        /// The lowest value the PID is expected to show in the unit system: its bounds converted,
        /// or 0 to 100 where it has none.
        /// </summary>
        public double EstimatedMinimumValue(UnitSystem unitSystem) => this.EstimatedRange(unitSystem).Min();

        public double EstimatedMaximumValue(UnitSystem unitSystem) => this.EstimatedRange(unitSystem).Max();

        private double[] EstimatedRange(UnitSystem unitSystem)
        {
            Bounds bounds = this.Bounds?.Metric ?? new Bounds(0, 100);
            UnitSystemConverter convert = (this.UnitGroup == null ? null : unitSystem.GetUnit(this.UnitGroup)?.ConvertFromMetric) ?? (value => value);
            return [convert(bounds.Min), convert(bounds.Max)];
        }
    }
}
