using System.Collections.Generic;

namespace WelmeBex.OBD2.Parameters
{
	/// <summary>
	/// This class provides calculation support for the GPS based
	/// Power And Torque Estimation Engine.
	/// </summary>

	public partial class PowerAndTorqueCalculationSettings
	{
		/// <summary>
		/// Constructs a new instance of this class.
		/// </summary>
		public PowerAndTorqueCalculationSettings()
			: this(DefaultBrakeSpecificFuelConsumption, DefaultFuelType)
		{
		}

		/// <summary>
		/// Constructs a new instance of this class.
		/// </summary>
		/// <param name="brakeSpecificFuelConsumption">Indicates the brake specific fuel consumption in lb/hr/hp.</param>
		/// <param name="fuelType">The type of fuel to use.</param>
		public PowerAndTorqueCalculationSettings(double brakeSpecificFuelConsumption, UserFuelType fuelType)
		{
			// Goes through the property setter, so any logic later added to that setter also runs
			// on construction.
			BrakeSpecificFuelConsumption = brakeSpecificFuelConsumption;
			vehicleFuelType = fuelType;
		}
	}
}
