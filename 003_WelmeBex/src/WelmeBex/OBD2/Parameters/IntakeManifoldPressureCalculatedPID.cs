/*
 * Estimates intake manifold pressure from mass air flow, engine speed and intake air temperature.
 * It keeps the newest value of each input in a table under a lock and recomputes whenever any one
 * of them arrives.
 */
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Units;
using System.Collections.Generic;


namespace WelmeBex.OBD2.Parameters
{    
    public partial class IntakeManifoldPressureCalculatedPID : CalculatedPID
    {
        internal IntakeManifoldPressureCalculatedPID()
            : base(PID.SAE.IntakeManifoldPressure.Name, UnitCategory.Pressure, new UnitedBounds(new Bounds(0, 255)))
        {
        }

        public override PID[] GetRequiredPIDs() => new PID[] { PID.SAE.MassAirFlowRate, PID.SAE.EngineRPM, PID.SAE.IntakeAirTemperature };

        /// <summary>
        /// By the ideal gas law from the air flow: kPa = MAF * R * T * 120 / (M * rpm * litres *
        /// volumetric efficiency).
        /// </summary>
        protected override PIDResponse AddPIDResponseCore(PIDResponse pidResponse)
        {
            lock (syncLock)
            {
                // Each response overwrites its PID's entry, so the calculation always uses the
                // newest value of each input.
                responseTable[pidResponse.PID] = pidResponse.ValueMetric;
                // No value is produced until all three inputs have arrived, or while rpm is zero
                // or negative, because rpm is a divisor.
                if (!responseTable.TryGetValue(PID.SAE.MassAirFlowRate, out double maf)
                    || !responseTable.TryGetValue(PID.SAE.EngineRPM, out double rpm)
                    || !responseTable.TryGetValue(PID.SAE.IntakeAirTemperature, out double celsius)
                    || rpm <= 0)
                {
                    return null;
                }
                // Celsius becomes kelvin, so 25 °C gives 298.15 K. At fixed flow and temperature,
                // doubling rpm halves the pressure.
                double kPa = maf * R * (celsius + 273.15) * 120 / (MolecularMass * rpm * settings.EngineDisplacement * settings.VolumetricEfficiency);
                return new PIDResponse(this, pidResponse.Time, kPa);
            }
        }
    }
}
