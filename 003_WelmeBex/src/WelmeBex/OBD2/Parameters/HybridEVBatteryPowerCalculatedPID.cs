/*
 * Combines two SAE hybrid battery readings into a calculated power value. The last voltage seen is
 * held in a field between calls and cleared by Reset, so the results depend on the order in which
 * responses arrive.
 */
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Units;
using WelmeBex.Resources.General;

namespace WelmeBex.OBD2.Parameters
{
    public class HybridEVBatteryPowerCalculatedPID : CalculatedPID
    {
        private double? lastBatteryVoltage;

        internal HybridEVBatteryPowerCalculatedPID()
            : base(Strings.HybridEVBatteryPowerCaption, UnitCategory.Power, new UnitedBounds(new Bounds(-300, 300)))
        {
        }

        public override PID[] GetRequiredPIDs() => new PID[] { PID.SAE.HybridEVBatterySystemVoltage, PID.SAE.HybridEVBatterySystemCurrent };

        protected override void Reset()
        {
            this.lastBatteryVoltage = null;
        }

        /// <summary>
        /// Battery voltage times current, in kW, each time a current reading follows a voltage.
        /// </summary>
        protected override PIDResponse AddPIDResponseCore(PIDResponse pidResponse)
        {
            // Any response other than the voltage is treated as the current reading.
            if (pidResponse.PID == PID.SAE.HybridEVBatterySystemVoltage)
            {
                this.lastBatteryVoltage = pidResponse.ValueMetric;
                return null;
            }
            // The voltage is kept after use, so every later current pairs with it. Example: 350 V
            // and 100 A give 35 kW, and -100 A gives -35 kW.
            return this.lastBatteryVoltage == null ? null : new PIDResponse(this, pidResponse.Time, this.lastBatteryVoltage.Value * pidResponse.ValueMetric / 1000);
        }
    }
}
