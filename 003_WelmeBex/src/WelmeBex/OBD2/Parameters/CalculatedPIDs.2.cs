using System.Collections.Generic;
using System.ComponentModel;
using WelmeBex.Resources.General;
using System.Reflection;
using WelmeBex.OBD2.Communications;

namespace WelmeBex.OBD2.Parameters
{
    /// <summary>
    /// Range left to empty, worked out from fuel economy.
    /// </summary>
    public class DistanceToEmptyCalculatedPID
        : CalculatedPID
    {
        /// <summary>
        /// Null until a fuel economy value has been seen.
        /// </summary>
        double? lastFuelEconomyKmPerLiter;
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
        /// Only 0x00 and 0x0E through 0x11 have names; EUROVB2 is 0x0F, EUROEEVC is 0x10, EUROVI is
        /// 0x11.
        /// </summary>
        [Description("ISO/SAE Reserved")] ISOSAEReserved = 0x00,
        [Description("Heavy Duty Vehicles (EURO IV) B1")]EUROIVB1 = 0x0E,
        [Description("Heavy Duty Vehicles (EURO V) B2")]EUROVB2,
        [Description("Heavy Duty Vehicles (EURO EEV) C")]EUROEEVC,
        [Description("Heavy Duty Vehicles (Euro VI)")]EUROVI,
    };

    /// <summary>
    /// Works out torque from the power and speed readings it collects.
    /// </summary>
    public class EngineTorqueCalculatedPID
        : CalculatedPID
    {
        /// <summary>
        /// Changes watts to kilowatts; for example 50000 W / 1000 = 50 kW.
        /// </summary>
        static readonly double WattsPerKilowatt = 1000.0;

        /// <summary>
        /// Holds the newest value of each source PID; use it under syncLock.
        /// </summary>
        Dictionary<PID, double> responseTable;
        readonly object syncLock = new object();
    }

    /// <summary>
    /// Fuel and CO2 values that can be shown.
    /// </summary>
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
