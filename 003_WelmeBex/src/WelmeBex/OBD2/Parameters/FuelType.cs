/*
 * Fuel type codes. Members 1 through 32 run consecutively, and NotAvailable, though declared last,
 * has the value 0.
 */
using WelmeBex.Resources.General;
using System.Reflection;

namespace WelmeBex.OBD2.Parameters
{
	[Obfuscation(Exclude = false, ApplyToMembers = false)]
	public enum FuelType
	{
		/// <summary>
		/// Codes start at 1, which leaves 0 to NotAvailable.
		/// </summary>
		Gasoline = 1,

        Methanol = 2,
        
        Ethanol = 3,
        
        Diesel = 4,
        
        LPG = 5,
        
        CNG = 6,
        
        Propane = 7,
        
        Battery = 8,

        BiFuelGasoline = 9,

        BiFuelMethanol = 10,

        BiFuelEthanol = 11,

        BiFuelLPG = 12,

        BiFuelCNG = 13,

        BiFuelPropane = 14,

        BiFuelBattery = 15,

        BiFuelBatteryCombustion = 16,

        HybridGasoline = 17,

        HybridEthanol = 18,

        HybridDiesel = 19,

        HybridBattery = 20,

        HybridBatteryCombustion = 21,

        HybridRegeneration = 22,

        BiFuelDiesel = 23,

        BiFuelNaturalGas = 24,

        BiFuelDiesel2 = 25,

        NaturalGas = 26,

        DualFuelDieselAndCNG = 27,

        DualFuelDieselAndNG = 28,

        FuelCellUtilizingHydrogen = 29,

        HydrogenInternalCombustionEngine = 30,

        Kerosene = 31,

        HeavyFuelOil = 32,

        /// <summary>
        /// Because it is 0, NotAvailable is what default(FuelType) and an unset field hold. It is
        /// also the only member that carries a resource-backed description attribute.
        /// </summary>
        [GeneralResourcefulDescription(StringsKeys.NotAvailable)]
        NotAvailable = 0,
	}
}
