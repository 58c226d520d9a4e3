using System.Collections.Generic;

namespace WelmeBex.OBD2
{
	/// <summary>
	/// This class provides calculation support for the GPS based
	/// Power And Torque Estimation Engine.
	/// </summary>

	public class PowerAndTorqueCalculationSettings
	{
		/// <summary>
		/// Starts at the shared default so an instance built with the parameterless constructor
		/// still has a value in lb/hr/hp.
		/// </summary>
		double brakeSpecificFuelConsumption = DefaultBrakeSpecificFuelConsumption;
		UserFuelType vehicleFuelType = DefaultFuelType;

		/// <summary>
		/// Density fields are static readonly and given no initializer here, so they hold whatever
		/// the static initializer leaves them.
		/// </summary>
		private static readonly double GasolineFuelDensityPoundsPerGallon;
		private static readonly double DieselFuelDensityPoundsPerGallon;
		private static readonly double EthanolFuelDensityPoundsPerGallon;

		/// <summary>
		/// Keyed by fuel type so each supported fuel maps to one density; a fuel type missing here
		/// has no entry.
		/// </summary>
		private static readonly Dictionary<UserFuelType, double> PoundsPerGallonByFuelType = new Dictionary<UserFuelType, double> 
		{
			{ UserFuelType.Gasoline, GasolineFuelDensityPoundsPerGallon },
			{ UserFuelType.Diesel, DieselFuelDensityPoundsPerGallon },
			{ UserFuelType.Ethanol, EthanolFuelDensityPoundsPerGallon }
		};

		/// <summary>
		/// Default Brake Specific Fuel Consumption in lb/hr/hp.
		/// </summary>
		public static readonly double DefaultBrakeSpecificFuelConsumption;

		/// <summary>
		/// The default type of fuel to use.
		/// </summary>
		public static readonly UserFuelType DefaultFuelType;

		/// <summary>
		/// Constructs a new instance of this class.
		/// </summary>
		public PowerAndTorqueCalculationSettings()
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

		/// <summary>
		/// Sets the brake specific fuel consumption in lb/hr/hp.
		/// </summary>
		/// <value>The brake specific fuel consumption.</value>
		public double BrakeSpecificFuelConsumption { set { brakeSpecificFuelConsumption = value; } }

		/// <summary>
		/// Indicates the type of fuel used by the vehicle.
		/// </summary>
		public UserFuelType VehicleFuelType { set { vehicleFuelType = value; } }

		/// <summary>
		/// Gets the fuel density in lb/gal.
		/// </summary>
		public double FuelDensityPoundsPerGallon { get { return FuelUtility.GetDensityFromFuelType (vehicleFuelType); } }
	}
}
