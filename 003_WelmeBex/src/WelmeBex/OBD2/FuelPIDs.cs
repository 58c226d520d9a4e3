using System;
using System.Collections.Generic;
using System.Xml;

namespace WelmeBex.OBD2
{
	/// <summary>
	/// Collection of all fuel PIDs.
	/// </summary>
	public partial class FuelPIDs : IEnumerable<FuelPID>
	{
		FuelPID instantFuelEconomy;
		FuelPID totalFuelEconomy;
		FuelPID fuelRate;

		internal FuelPIDs()
		{    
		}

		/// <summary>
		/// Gets the instant fuel economy.
		/// </summary>
		/// <value>The instant fuel economy.</value>
		public FuelPID InstantFuelEconomy { get { return instantFuelEconomy; } }

		/// <summary>
		/// Gets the total fuel economy.
		/// </summary>
		/// <value>The total fuel economy.</value>
		public FuelPID TotalFuelEconomy { get { return totalFuelEconomy; } }

		/// <summary>
		/// Gets the fuel rate.
		/// </summary>
		/// <value>The fuel rate.</value>
		public FuelPID FuelRate { get { return fuelRate; } }

		/// <summary>
		/// Gets all threee fuel PIDs.
		/// </summary>
		/// <value>All.</value>
		public FuelPID[] All { get; }

		/// <summary>
		/// Registers the fuel PID loader.
		/// </summary>
		public static void RegisterLoader()
		{
			// The loader maps a UniqueId to one of the three fuel PIDs by its display type.
			PID.RegisterPIDTypeLoader (PIDType.Fuel, (UniqueId uniqueId) => 
			{
				// Unrecognized ids fall back to instant fuel economy, as no switch case matches
				// them.
				FuelDisplayType fuelDisplayType = FuelDisplayType.InstantFuelEconomy;

				switch (uniqueId.Value)
				{
					case CommonStrings.idInstantFuelEconomy:
						fuelDisplayType = FuelDisplayType.InstantFuelEconomy;
						break;

					case CommonStrings.idTotalFuelEconomy:
						fuelDisplayType = FuelDisplayType.TotalFuelEconomy;
						break;

					case CommonStrings.idFuelRate:
						fuelDisplayType = FuelDisplayType.FuelRate;
						break;
				}

				// Searches a fresh FuelPIDs on each call; Array.Find returns null when no element
				// matches.
				return Array.Find (new FuelPIDs ().All, fuelPid => fuelPid.FuelDisplayType == fuelDisplayType);
			});
		}
	}
}
