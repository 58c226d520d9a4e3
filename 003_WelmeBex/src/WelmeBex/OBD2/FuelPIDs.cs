/*
 * Registers, under the fuel PID type, a loader that turns a saved unique id back into a fuel PID.
 * It matches the id against FuelPID joined to each display type name, then returns the first entry
 * of All with that display type.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace WelmeBex.OBD2.Parameters
{
	/// <summary>
	/// Collection of all fuel PIDs.
	/// </summary>
	public partial class FuelPIDs
	{
		/// <summary>
		/// Registers the fuel PID loader.
		/// </summary>
		public static void RegisterLoader()
		{
			PID.RegisterPIDTypeLoader (PIDType.Fuel, (UniqueId uniqueId) => 
			{
				// Ids that match no case below are looked up as instant fuel economy.
				FuelDisplayType fuelDisplayType = FuelDisplayType.InstantFuelEconomy;

				switch (uniqueId.Value)
				{
					case nameof(FuelPID) + nameof(FuelDisplayType.InstantFuelEconomy):
						fuelDisplayType = FuelDisplayType.InstantFuelEconomy;
						break;

					case nameof(FuelPID) + nameof(FuelDisplayType.TotalFuelEconomy):
						fuelDisplayType = FuelDisplayType.TotalFuelEconomy;
						break;

					case nameof(FuelPID) + nameof(FuelDisplayType.FuelRate):
						fuelDisplayType = FuelDisplayType.FuelRate;
						break;
				}

				return Array.Find (new FuelPIDs ().All, fuelPid => fuelPid.FuelDisplayType == fuelDisplayType);
			});
		}
	}
}
