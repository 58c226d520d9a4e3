/*
 * Computes two derived PIDs from standard ones and declares the related enums. Distance to empty
 * keeps the speed and the latest fuel economy from earlier responses, and yields a value only when
 * a fuel level response arrives after a valid economy. Engine torque stores the latest air flow
 * and rpm in a table under a lock, and yields a value once both are present with rpm above zero.
 * Any response that produces nothing returns null.
 */
using System.Collections.Generic;
using System.ComponentModel;
using WelmeBex.Resources.General;
using System.Reflection;
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Units;

namespace WelmeBex.OBD2.Parameters
{
    public partial class DistanceToEmptyCalculatedPID
        : CalculatedPID
    {
        /// <summary>
        /// Null until a mass air flow response arrives while the speed is above zero; fuel level
        /// responses before that produce nothing.
        /// </summary>
        double? lastFuelEconomyKmPerLiter;

        internal DistanceToEmptyCalculatedPID()
            : base(Strings.DistanceToEmptyText, UnitCategory.Distance, new UnitedBounds(new Bounds(0, 2000)))
        {
        }

        public override PID[] GetRequiredPIDs() => new PID[] { PID.SAE.VehicleSpeed, PID.SAE.MassAirFlowRate, PID.SAE.FuelLevelInput };

        /// <summary>
        /// The fuel left times the fuel economy: km/L = speed / (air g/s / stoichiometric ratio *
        /// 3600 / fuel g/L), the fuel's density in g/L being its lb/gal times 119.826.
        /// </summary>
        protected override PIDResponse AddPIDResponseCore(PIDResponse pidResponse)
        {
            PowerAndTorqueCalculationSettings fuel = settings.PowerAndTorqueSettings;
            if (pidResponse.PID == PID.SAE.VehicleSpeed)
            {
                this.speedKph = pidResponse.ValueMetric;
            }
            else if (pidResponse.PID == PID.SAE.MassAirFlowRate && this.speedKph > 0)
            {
                // Example: 10 g/s of air at a ratio of 14.7 gives 10 / 14.7 * 3600 ≈ 2449 g/h; at
                // 6.0 lb/gal the density is 718.96 g/L, so the fuel rate is about 3.41 L/h.
                double fuelLitresPerHour = pidResponse.ValueMetric / fuel.VehicleFuelType.StoichiometricRatio * 3600 / (fuel.FuelDensityPoundsPerGallon * 119.826);
                // At 60 km/h with the rate above, the economy is 60 / 3.41 ≈ 17.6 km/L; the value
                // is kept until the next air flow response replaces it.
                this.lastFuelEconomyKmPerLiter = this.speedKph / fuelLitresPerHour;
            }
            else if (pidResponse.PID == PID.SAE.FuelLevelInput && this.lastFuelEconomyKmPerLiter != null)
            {
                // The fuel level is a percentage, and the tank capacity is scaled by
                // LitresPerGallon, so the capacity is taken in gallons; a 50% reading gives half
                // the tank's volume in litres.
                double litres = pidResponse.ValueMetric / 100 * settings.FuelTankCapacity * FuelRemainingCalculatedPID.LitresPerGallon;
                // Kilometres equal litres times km/L; for example, 20 L at 17.6 km/L gives 352 km.
                return new PIDResponse(this, pidResponse.Time, litres * this.lastFuelEconomyKmPerLiter.Value);
            }
            // Speed responses, air flow at zero speed, and fuel level before any economy is known
            // all end here.
            return null;
        }

        /// <summary>
        /// Last speed in km/h; it starts at 0, so air flow responses are ignored until a positive
        /// speed has been seen.
        /// </summary>
        private double speedKph;
    }

    [Obfuscation(ApplyToMembers = false, Exclude = false)]
    public enum AuxiliaryInputStatus
    {
        PTOOff,
        PTOOn
    }

    [Obfuscation(ApplyToMembers = false, Exclude = false)]
    public enum EmissionsRequirements
    {
        /// <summary>
        /// The members after EUROIVB1 count up by one: EUROVB2 is 0x0F, EUROEEVC 0x10 and EUROVI
        /// 0x11.
        /// </summary>
        [Description("ISO/SAE Reserved")] ISOSAEReserved = 0x00,
        [Description("Heavy Duty Vehicles (EURO IV) B1")]EUROIVB1 = 0x0E,
        [Description("Heavy Duty Vehicles (EURO V) B2")]EUROVB2,
        [Description("Heavy Duty Vehicles (EURO EEV) C")]EUROEEVC,
        [Description("Heavy Duty Vehicles (Euro VI)")]EUROVI,
    };

    public partial class EngineTorqueCalculatedPID
        : CalculatedPID
    {
        internal EngineTorqueCalculatedPID()
            : base(Strings.EngineTorqueText, UnitCategory.Torque, new UnitedBounds(new Bounds(0, 2000)))
        {
        }

        public override PID[] GetRequiredPIDs() => new PID[] { PID.SAE.MassAirFlowRate, PID.SAE.EngineRPM };

        /// <summary>
        /// The engine's power over its angular speed: N·m = W / (rpm * 2π / 60).
        /// </summary>
        protected override PIDResponse AddPIDResponseCore(PIDResponse pidResponse)
        {
            // Holding the lock keeps the write and both reads together, so a concurrent call
            // cannot change the table between them.
            lock (this.syncLock)
            {
                // Every response is stored, including responses for other PIDs, and each one
                // replaces the previous value for its PID.
                this.responseTable[pidResponse.PID] = pidResponse.ValueMetric;
                // Both inputs must be present and rpm must be positive, which also keeps the
                // angular speed below from being zero.
                if (!this.responseTable.TryGetValue(PID.SAE.MassAirFlowRate, out double maf) || !this.responseTable.TryGetValue(PID.SAE.EngineRPM, out double rpm) || rpm <= 0)
                {
                    return null;
                }
                // Example: if Kilowatts gives 20 for the stored air flow, then at 3000 rpm the
                // angular speed is 3000 * 2π / 60 ≈ 314.16 rad/s, and 20000 / 314.16 ≈ 63.7 N·m.
                return new PIDResponse(this, pidResponse.Time, EnginePowerCalculatedPID.Kilowatts(maf) * WattsPerKilowatt / (rpm * 2 * Math.PI / 60));
            }
        }

        static readonly double WattsPerKilowatt = 1000.0;

        Dictionary<PID, double> responseTable = new Dictionary<PID, double>();
        readonly object syncLock = new object();
    }

    [Obfuscation(ApplyToMembers = false, Exclude = false)]
    public enum FuelDisplayType
    {
        [GeneralResourcefulDescription(StringsKeys.InstantFuelEconomy)]InstantFuelEconomy,
        [GeneralResourcefulDescription(StringsKeys.TotalFuelEconomy)]TotalFuelEconomy,
        [GeneralResourcefulDescription(StringsKeys.FuelRate)]FuelRate,
        [GeneralResourcefulDescription(StringsKeys.InstantCO2Rate)]InstantCO2Rate,
        [GeneralResourcefulDescription(StringsKeys.TotalCO2)]TotalCO2,
        [GeneralResourcefulDescription(StringsKeys.CO2Flow)]CO2Flow
    }
}
