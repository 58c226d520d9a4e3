/*
 * Estimates mass air flow from manifold pressure, engine speed and intake air temperature. It
 * keeps the newest value of each input in a table under a lock and recomputes on every response
 * that arrives.
 */
using WelmeBex.OBD2.Units;
using System.Collections.Generic;
using WelmeBex.OBD2.Interfaces;
using WelmeBex.OBD2.Parameters.Parser;
using WelmeBex.OBD2.Parameters.Responses;


namespace WelmeBex.OBD2.Parameters
{
    public partial class MassAirflowRateCalculatedPID : CalculatedPID
    {
        internal MassAirflowRateCalculatedPID()
            : base(PID.SAE.MassAirFlowRate.Name, UnitCategory.Airflow, new UnitedBounds(new Bounds(0, 655.35)))
        {
        }

        public override PID[] GetRequiredPIDs() => new PID[] { PID.SAE.IntakeManifoldPressure, PID.SAE.EngineRPM, PID.SAE.IntakeAirTemperature };

        /// <summary>
        /// By the ideal gas law from the manifold pressure: g/s = kPa * M * rpm * litres *
        /// volumetric efficiency / (R * T * 120).
        /// </summary>
        protected override PIDResponse AddPIDResponseCore(PIDResponse pidResponse)
        {
            lock (syncLock)
            {
                responseTable[pidResponse.PID] = pidResponse.ValueMetric;
                // No value is produced until pressure, rpm and temperature have each been seen at
                // least once. Unlike the pressure estimate, rpm of zero is allowed here and simply
                // gives zero flow.
                if (!responseTable.TryGetValue(PID.SAE.IntakeManifoldPressure, out double kPa)
                    || !responseTable.TryGetValue(PID.SAE.EngineRPM, out double rpm)
                    || !responseTable.TryGetValue(PID.SAE.IntakeAirTemperature, out double celsius))
                {
                    return null;
                }
                // Celsius becomes kelvin by adding 273.15. Flow rises linearly with pressure and
                // with rpm, so doubling either one doubles the result.
                double maf = kPa * MolecularMass * rpm * settings.EngineDisplacement * settings.VolumetricEfficiency / (R * (celsius + 273.15) * 120);
                return new PIDResponse(this, pidResponse.Time, maf);
            }
        }
    }
}
